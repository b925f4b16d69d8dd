using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// It will manage the things which includes meat cooking and vegies preperation.
/// All please don't get confused with name (Its Cooking_Item_Manager) as it manages cooking of both meat and vegies
/// </summary>
/// 

public class CookingItemManager : MonoBehaviour {   

    [Header("Manager")]
    public GameManager gameManager;

    [Header("Scripts")]
    public CookingItem[] cookingItems;

    void Start () {
	
	}
	
    public void upgradeMeat()
    {
        for (int i = 0; i < cookingItems.Length; i++)
        {
            cookingItems[i].upgradeItem();
        }
    }

    /// <summary>
    /// Cooking and plating are handled by GameManager; this class only forwards the calls.
    /// </summary>
    public void assignMeatToStove(GameObject item) 
    {

        gameManager.assignMeatToStove(item);
    
    } 

    public void placeMeatInPlate(GameObject meat) 
    {
        gameManager.placeMeatInPLate(meat);
    }  

    /// <summary>
    /// Called when an item is thrown away: it updates the side target, the trash statistics and the
    /// daily task, and on bonus levels counts toward the three-strike limit.
    /// </summary>
    public void itemIsInBin(int sideTargetNumber) 
    {

        //setting up side target 
        gameManager.setSideTargetStatus(sideTargetNumber);

        Debug.Log("working..................>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>.");

        achievementManager.instance.data.statistics.items_trashed++;
        achievementManager.instance.saveData();

        // On bonus levels the next trash icon is greyed out first, and then the counter moves on,
        // so the icon index runs 0, 1, 2.
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            gameManager.trashUI.transform.GetChild(gameManager.itemIsInBinIcon).GetComponent<Image>().sprite = gameManager.iconTrash_off;
            // for bunload level
            gameManager.itemIsInBinCount++;
            gameManager.itemIsInBinIcon++;
            // if its end
            if (gameManager.itemIsInBinCount == 3)
            {
                // Both counters reset before bunusLevelOver so a new bonus level starts from zero.
                gameManager.itemIsInBinCount = 0;
                gameManager.itemIsInBinIcon = 0;
                gameManager.bunusLevelOver();
            }
        }

     
        DailyTaskManager._instance.TrashDishes(1);

    }

    public void changePLateImage() {
        gameManager.changePLateImage();
    }

	// Update is called once per frame
	void Update () {
	
	}
}
