/*
 * Forwards bun taps to GameManager and upgrades every bun in the inspector-assigned buns array.
 */
using UnityEngine;

public class BunManager : MonoBehaviour {

    [Header("Manager")]
    public GameManager gameManager;

    [Header("Scripts")]
    public Bun[] buns;

    void Start () {
	
	}
	
    public void upgradeBuns()
    {
        // Each bun upgrades itself; an empty array does nothing.
        for (int i = 0; i < buns.Length; i++)
        {
            buns[i].upgradeItem();
        }
    }

    public void clickOnBun(GameObject bun)
    {

        gameManager.clickOnBun(bun);

    }

	// Update is called once per frame
	void Update () {
	
	}
}
