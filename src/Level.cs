/*
 * Drives one level button on the level-selection map. playAnimations reads saved progress from
 * PlayerPrefs to choose the stone sprite, stars, key icon and key counter, and sets isOpen and
 * subLevelNumbers. selectLevel then uses those two fields when the button is tapped; Start only
 * attaches that handler. Progress lives in PlayerPrefs keys built from GameConstants prefixes plus
 * the level number, and one shared key total gates every level. Counting a newly earned key raises
 * that total once and starts keyAddAnimation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;


public class Level : MonoBehaviour
{
    [Header("Managers")]
    public LevelManager levelManager;
    [Header("GameObjects")]
    public GameObject whiteCircle;
    public GameObject particles;
    public GameObject proPic;
    public GameObject starParent;
    public GameObject[] nextKeyDoor;
    public GameObject text;
    public GameObject keyObject;
    public Transform[] keyMovePosition;
    public GameObject newWorldButton;
    
    [Header("Variables")]
    public int levelNumber;
    public int subLevelNumbers;
    public int key;
    public int requiredKeys;
    public int slotKeys;/// No of Keys required to go to the next world.
    public int stars;
    public int scrolViewNumber;
    public bool isBonusLevel;
    public bool isTable1; /// used in TableLevel/bonus Level without swapping.
    public float valueOfScroll;
    public bool isOpen;
    [Header("UI Stuff")]
    public Sprite completeLevelStone;
    public Sprite unlockLevelStone;
    public Sprite lockImage;
    public Image selfImage;
    public Text keyStatus;
    private void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(selectLevel);
   
    }
    /// <summary>
    /// Refreshes this button from PlayerPrefs; besides the visuals it updates subLevelNumbers and
    /// isOpen, which selectLevel reads later.
    /// </summary>
    public void playAnimations()
    {
       
        // Lock sprite is the default; only the completed branch below replaces it.
        selfImage.sprite = lockImage;
        // With enough total keys, the button pulses to 1.1 scale and back (0.3 s each way) and
        // every nextKeyDoor object is shown.
        if (PlayerPrefs.GetInt(GameConstants.keyValue) >= requiredKeys)
        {
            gameObject.SetActive(true);
            transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
            {
                transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
            });
            for (int k = 0; k < nextKeyDoor.Length; k++)
            {
                nextKeyDoor[k].SetActive(true);
            }
            
        }
        // Builds the prefix plus "1" and marks it 1, so level 1 always passes the completed checks
        // below.
        PlayerPrefs.SetInt(GameConstants.levelNumber+1.ToString(),1);
        // Defaults to 1 when no sub-level progress is saved for this level.
        subLevelNumbers = PlayerPrefs.GetInt(GameConstants.levelNumber + GameConstants.subLevels+levelNumber.ToString(), 1);
        checkIsLevelOpen();
        if (PlayerPrefs.GetInt(GameConstants.levelNumber+levelNumber.ToString(), 0) == 1)
        {


            // The "isAdded of" flag is set before the total is incremented, so a level's key is
            // added to the total once, however often this runs.
            if (PlayerPrefs.GetInt(GameConstants.keyGot + levelNumber.ToString(), 0) == 1 && PlayerPrefs.GetInt(GameConstants.keyGot+"isAdded of"+levelNumber.ToString(),0)==0)
            {
                PlayerPrefs.SetInt(GameConstants.keyGot + "isAdded of" + levelNumber.ToString(), 1);
                int keyValue;
                keyValue = PlayerPrefs.GetInt(GameConstants.keyValue, 0);
                keyValue++;
                PlayerPrefs.SetInt(GameConstants.keyValue, keyValue);
                StartCoroutine(keyAddAnimation());
            }
            keyObject.SetActive(false);
            proPic.SetActive(true);
            whiteCircle.SetActive(true);
            particles.SetActive(true);
            text.SetActive(true);
            starParent.SetActive(true);
            // If the next level's flag is not 1, this level is the current frontier: it gets the
            // unlock sprite and a blue outline, and the scroll view is moved to it.
            if (PlayerPrefs.GetInt(GameConstants.levelNumber + (levelNumber+1), 0) != 1)
            {
                text.SetActive(true);
                text.GetComponent<Outline>().effectColor = new Color(0.12f, 0.38f, 0.61f, 1f);
                selfImage.sprite = unlockLevelStone;
                levelManager.changeScrollValue(this);
            }
            else
            {
                // Shows one star per saved sub-level step and advances the count. For example, a
                // saved 2 becomes 3 and lights two stars, so selectLevel then starts sub-level 3.
                // A saved 3 becomes 4, which selectLevel rejects.
                switch (subLevelNumbers)
                {
                    case 1:
                        subLevelNumbers = 2;
                        starParent.transform.GetChild(0).GetComponent<Image>().enabled = true;
                        break;
                    case 2:
                        subLevelNumbers = 3;
                        starParent.transform.GetChild(0).GetComponent<Image>().enabled = true;
                        starParent.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        break;
                    case 3:
                        subLevelNumbers = 4;
                        starParent.transform.GetChild(0).GetComponent<Image>().enabled = true;
                        starParent.transform.GetChild(1).GetComponent<Image>().enabled = true;
                        starParent.transform.GetChild(2).GetComponent<Image>().enabled = true;
                        break;
                }
                text.SetActive(true);
                text.GetComponent<Outline>().effectColor = new Color(0.37f, 0.39f, 0.301f, 255);
                selfImage.sprite = completeLevelStone;
                // Only some levels assign newWorldButton, so null is allowed.
                if (newWorldButton!=null)
                {
                    newWorldButton.SetActive(true);
                }

                levelManager.activeScrolView(scrolViewNumber);
                levelManager.changeScrollValue(this);
                // The key icon stays visible until this level's key has been counted into the
                // total.
                if (PlayerPrefs.GetInt(GameConstants.keyGot+ "isAdded of" + levelNumber.ToString(), 0) == 1)
                {
                    keyObject.SetActive(false);
                    
                }
                else
                {
                    keyObject.SetActive(true);

                }
                proPic.SetActive(false);
                whiteCircle.SetActive(false);
                particles.SetActive(false);
            }
            transform.GetComponent<Button>().enabled = true;
        }
        else
        {
            // Levels that are not completed show no stars.
            starParent.SetActive(false);
        }
        if (keyStatus != null)
        {
            // Caps the displayed count at slotKeys: 7 keys with slotKeys 5 shows "5/5".
            if (PlayerPrefs.GetInt(GameConstants.keyValue) <= slotKeys)
            {
                keyStatus.text = PlayerPrefs.GetInt(GameConstants.keyValue) + "/" + slotKeys;
            }
            else
            {
                keyStatus.text = slotKeys + "/" + slotKeys;

            }
        }
        text.GetComponent<Text>().text = levelNumber.ToString();
    }
    /// <summary>
    /// Waits 1 s, then fades the key over 1 s while moving it over 5 s to keyMovePosition[0]. On
    /// arrival it hides the key and snaps it instantly to keyMovePosition[1]. The array needs at
    /// least two entries.
    /// </summary>
    IEnumerator keyAddAnimation()
    {
        yield return new WaitForSeconds(1.0f);
        SoundManager._instance.itemUnlockSound(1f);
        keyObject.GetComponent<Animation>().Stop();
        keyObject.SetActive(true);
        keyObject.GetComponent<Image>().DOFade(0.0f,1.0f);
        keyObject.transform.DOMove(keyMovePosition[0].position, 5.0f).OnComplete(() =>
        {
            keyObject.SetActive(false);
            keyObject.transform.DOMove(keyMovePosition[1].position, 0.0f);
        });
    }
    /// <summary>
    /// Click handler. It plays the sound and requests an interstitial ad on every tap, before any
    /// of the checks.
    /// </summary>
    public void selectLevel()
    {
        SoundManager._instance.buttonSound(1f);
        FindObjectOfType<SDKManager>().ShowAdvertising(ShowAdvertisingCode._CHAPING, "2", "选关时弹插屏");
        if (isOpen)
        {
            // Playing needs energy above zero.
            if (ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME > 0)
            {
                // Clears the flag so a new refill notification can be scheduled the next time
                // energy runs out.
                PlayerPrefs.SetInt("isNotificationForEnergySet", 0);
                // A count above 3, reached after the third star in playAnimations, opens the
                // no-job dialogue instead of a level.
                if (subLevelNumbers <= 3)
                {
                    ItemsEconomy.instance.initializeData(levelNumber, subLevelNumbers);
                    // Stores the chosen level and sub-level under the shared keys, not the
                    // per-level ones.
                    PlayerPrefs.SetInt(GameConstants.levelNumber, levelNumber);
                    PlayerPrefs.SetInt(GameConstants.subLevels, subLevelNumbers);
                    if (isBonusLevel)
                    {
                        Debug.Log("Yes");
                        PlayerPrefs.SetInt(GameConstants.bunusLevelCheck, 1);
                        // Bonus levels open objective screen 1 when isTable1 is set, otherwise
                        // screen 2.
                        if (isTable1)
                        {
                            levelManager.showObjectiveScreen(1);

                        }
                        else
                        {

                            levelManager.showObjectiveScreen(2);
                        }
                    }
                    else
                    {
                        Debug.Log("Yes No");
                        PlayerPrefs.SetInt(GameConstants.bunusLevelCheck, 0);

                        levelManager.showTargetScreen();

                    }
                }
                else
                {
                    levelManager.showNoJobAvailableDialogue();
                }
            }
            else
            {
                levelManager.showEnergyLowMsg();
                // Schedules the refill notification only once until energy is available and a
                // level is chosen again.
                if (PlayerPrefs.GetInt("isNotificationForEnergySet", 0) == 0)
                {
                    PlayerPrefs.SetInt("isNotificationForEnergySet", 1);

                    SCLocalNotification.SendNotification(4444, 3600, Application.productName, "You Energy is Refilled, Challenge Yourself for Next Levels.", new Color32(255, 68, 68, 255), true, true, true, "notify_icon_big", "notify_icon_small", null, "default");

                }



            }
        }

        else
        {
            // Locked levels report how many keys they require.
            levelManager.ShowWhyLevelCantOpen(requiredKeys, true);

        }
    }
    /// <summary>
    /// A level is open when the total keys reach requiredKeys. A requiredKeys of 0 is always open.
    /// </summary>
    void checkIsLevelOpen()
    {
        if (PlayerPrefs.GetInt(GameConstants.keyValue, 0) >= requiredKeys)
        {
            isOpen = true;
        }
        else
        {
            isOpen = false;
        }





    }
}
