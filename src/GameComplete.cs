/*
 * Drives the end-of-level screens: a win path that awards gems, records progress in PlayerPrefs
 * and plays a staged reward count-up, and fail and level-over paths that show progress against the
 * level's target and then freeze the game. Each path reads its numbers from the shared GameManager
 * and writes rewards through ItemsEconomy. Once a fail or level-over dialog finishes its
 * grow-and-shrink tween, Time.timeScale is 0 and every DOTween tween is paused, so the replay,
 * home and next handlers set time back to 1 and resume tweens before loading. A rewarded video
 * started from clickOnWatch is only paid out in RewardedVideoComplete while the shared
 * checkForWatchVideo marker reads "GameComplete".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GameComplete : MonoBehaviour
{
    [Header ("Managers")]
    public GameManager gameManager;
    [Header ("GameObjects")]
    public GameObject levelCompleteDialogue;
    public GameObject levelFailDialogue;
    public GameObject[] combinationOfReward;
    public GameObject[] nextButtons;

    [Header ("UI Stuff")]
    int gemsToAdd;
    public Image congradulationText;
    public Image targetImageOnLevelFail;
    public Sprite[] targetImageSprite;
    public Sprite[] sideTargetSprite;
    public Image sideTarget;
    public Text[] levelText;
    public Text[] targetTextForLevelFail;
    public Text keyText;
    public Text gemsText;
    public Text totalCoinsText;
    public Text comboText;
    public Text[] watchVideoText;

    [Header ("Particles")]
    public ParticleSystem[] starsParticles;


    public GameObject levelOverDialogue;
    public Text targetCoinsTextForLevelover;
    public Text targetGemsTextForLevelover;
    /// <summary>
    /// Filled by levelOver; gems is only recomputed on bonus levels with at least 1000 coins,
    /// otherwise its earlier value (0 on a fresh component) is what the level-over dialog shows.
    /// </summary>
    int coinThousands, gems;

    /// <summary>
    /// Runs its body only while the isLevelCompleted pref is 0 and sets it to 1 straight away, so
    /// repeat calls do nothing while the flag stays set, and levelFailed skips its offer pack.
    /// </summary>
    public void levelCompleted()
    {

        if(PlayerPrefs.GetInt(GameConstants.isLevelCompleted , 0) == 0)
        {
            if(gameManager.subLevelNumber == 0)
            {
                // On the first sub-level of the listed milestone levels, reports a TableCleared
                // profile attribute of gpNumber + 1.
                if(gameManager.levelNumber == 20 || gameManager.levelNumber == 40 || gameManager.levelNumber == 80 || gameManager.levelNumber == 120 || gameManager.levelNumber == 160 || gameManager.levelNumber == 200)
                {
                    Dictionary<string, object> profileAttributes = new Dictionary<string, object>();
                    profileAttributes.Add("TableCleared", ItemsEconomy.instance.gpNumber+1);
                    GameOfWhales.Profile(profileAttributes);
                }
            }
            PlayerPrefs.SetInt(GameConstants.isLevelCompleted , 1);

            
            // Gems depend on the sub-level: 0 gives 2, 1 gives 3, 2 gives 5; any other sub-level
            // keeps the previous value of gemsToAdd.
            if(gameManager.subLevelNumber == 0)
            {
                gemsToAdd = 2;
            }
            if (gameManager.subLevelNumber == 1)
            {
                gemsToAdd = 3;
            }

            if (gameManager.subLevelNumber == 2)
            {               
                gemsToAdd = 5;
            }
            ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = gemsToAdd;

            if(gameManager != null)
            {
                gameManager.showGems();
                gameManager.showCoins();
                
                // Unlocks the next level and records sub-level progress for this one: finishing
                // level 5, sub-level 1 sets key levelNumber+"6" to 1 and key
                // levelNumber+subLevels+"5" to 2.
                PlayerPrefs.SetInt(GameConstants.levelNumber+(gameManager.levelNumber + 1).ToString(), 1);

                PlayerPrefs.SetInt(GameConstants.levelNumber+GameConstants.subLevels+gameManager.levelNumber.ToString(), gameManager.subLevelNumber + 1);
            }

            SoundManager._instance.stopMusic();
            SoundManager._instance.levelCompleteSound(1f);

            if(gameManager != null)
            {
                levelText[0].text = gameManager.levelNumber.ToString() + " - " + (gameManager.subLevelNumber+1).ToString();
                // Stores this level's key target under a per-level key.
                PlayerPrefs.SetInt(GameConstants.keyGot+gameManager.levelNumber.ToString(), gameManager.targetLKeys);                
            }

            // Marks achievement index 1 as done and fills its bar when a level with a key target
            // is completed; a status already at 2 is left alone.
            if (gameManager.targetLKeys > 0 && achievementManager.instance.data.achievements[1].status < 2)
            {
                achievementManager.instance.data.achievements[1].status = 2;
                achievementManager.instance.data.achievements[1].bar_filling = 1;
                achievementManager.instance.saveData();
            }

            // The parent is activated too, since a child stays hidden while its parent is
            // inactive.
            levelCompleteDialogue.transform.parent.gameObject.SetActive(true);
            levelCompleteDialogue.SetActive(true);
            
            levelCompleteDialogue.transform.DOScale(new Vector3(1.2f,1.2f,1.2f), 0.3f).OnComplete(()=>{
                levelCompleteDialogue.transform.DOScale(new Vector3(1f,1f,1f), 0.3f);
            });
            // Unlike the fail paths, time is not frozen here, so the count-up coroutine's scaled
            // waits keep running.
            StartCoroutine(countTotalCoins());

            for(int i = 0;i<starsParticles.Length; i++)
            {
              starsParticles[i].gameObject.SetActive(true);
            }

            // A win resets the consecutive-fail counter pref.
            PlayerPrefs.SetInt("LevelFailedConsegtive" , 0);
        }
    }

    /// <summary>
    /// Counts the failure in the achievement statistics, takes one energy, fills in the fail dialog
    /// and freezes the game once its tween ends.
    /// </summary>
    public void levelFailed()
    {
        Debug.Log("关卡失败");

        achievementManager.instance.data.statistics.levels_failed++;
        achievementManager.instance.saveData();
        if(PlayerPrefs.GetInt(GameConstants.isLevelCompleted, 0) == 0)
        {
            gameManager.offerPackMAnager.showAvailabeOfferPack(true);   //If level faild then ofer available.
        }
        ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(1);
        // A coinsForWatchVideo result of 2 is shown as a multiplier label; any other result is
        // shown as a coin amount.
        if(ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins) == 2)
        {
            watchVideoText[1].text = "2x Coins";
        }
        else
        {
            watchVideoText[1].text = ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins).ToString() + " Coins";
        }
        // A sideTarget of 0 means no side target; any other value indexes sideTargetSprite.
        if(gameManager.sideTarget != 0)
        {
            sideTarget.sprite = sideTargetSprite[gameManager.sideTarget];
            sideTarget.SetNativeSize();
            sideTarget.enabled = true;
        }
        SoundManager._instance.stopMusic();
        SoundManager._instance.levelFailSound(1f);

        if(gameManager != null)
        {
            levelText[1].text = "Level "+ gameManager.levelNumber.ToString() + " - " + (gameManager.subLevelNumber + 1).ToString();
            // currentTask indexes targetImageSprite and picks which counter is shown against its
            // target, e.g. 12 served dishes of 20 reads "12" and "/20"; a task other than coins,
            // dishes or thumbs up leaves the texts as they were.
            targetImageOnLevelFail.sprite = targetImageSprite[gameManager.currentTask];
            if(gameManager.currentTask == (int)TargetedItemNumber.Coins)
            {
                targetTextForLevelFail[0].text = gameManager.currentCoins.ToString();
                targetTextForLevelFail[1].text = "/" + gameManager.targetLCoins.ToString();
            }else if(gameManager.currentTask == (int)TargetedItemNumber.Dishes)
            {
                targetTextForLevelFail[0].text = gameManager.serveDishes.ToString();
                targetTextForLevelFail[1].text = "/" + gameManager.targetLDishes.ToString();
            }else if(gameManager.currentTask == (int)TargetedItemNumber.ThumbsUp)
            {
                targetTextForLevelFail[0].text = gameManager.thumbsUp.ToString();
                targetTextForLevelFail[1].text = "/" + gameManager.targetLThumbsUp.ToString();
            }
        }
        
        levelFailDialogue.transform.parent.gameObject.SetActive(true);
        levelFailDialogue.SetActive(true);
        
        levelFailDialogue.transform.DOScale(new Vector3(1.2f,1.2f,1.2f), 0.3f).OnComplete(() => {
            levelFailDialogue.transform.DOScale(new Vector3(1f,1f,1f), 0.3f).OnComplete(() => {
                // Freezing waits for the end of the 0.6 s of tweens, because timeScale 0 and
                // PauseAll would stop them midway.
                Time.timeScale = 0;
                DOTween.PauseAll();
            });
        });

        if(gameManager != null)
        {
            gameManager.showGems();
            gameManager.showCoins();
        }
    }

    /// <summary>
    /// Reveals the four reward rows in order (coins, gems, keys, combo), each growing to 1.2 and
    /// shrinking back in 0.2 s steps with a sound between rows; the next buttons only appear after
    /// the coin count has landed.
    /// </summary>
    IEnumerator countTotalCoins()
    {
        int coins = gameManager.currentCoins;
        float counter = 1;
        combinationOfReward[0].transform.DOScale(new Vector3(1.2f,1.2f,1.2f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        combinationOfReward[0].transform.DOScale(new Vector3(1f,1f,1f), 0.2f);
        // Shows random values below the earned total every 0.1 s while counter drops by 0.05 from
        // 1, about 20 values or 2 s, before the real total is written.
        while(true)
        {
            SoundManager._instance.coinsCountSound(0.5f);
            int currentCoins = UnityEngine.Random.Range(0, coins);
            totalCoinsText.text = currentCoins.ToString();
            counter -= 0.05f;
            if(counter <= 0)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
        totalCoinsText.text = coins.ToString();
        SoundManager._instance.coinsAddSound(1f);


        combinationOfReward[1].transform.DOScale(new Vector3(1.2f,1.2f,1.2f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        foreach(GameObject nextButton in nextButtons)
        {
            nextButton.SetActive(true);
        }
        gemsText.text = gemsToAdd.ToString();
        combinationOfReward[1].transform.DOScale(new Vector3(1f,1f,1f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        SoundManager._instance.itemUnlockSound(1f);

        combinationOfReward[2].transform.DOScale(new Vector3(1.2f,1.2f,1.2f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        keyText.text = gameManager.targetLKeys.ToString();
        combinationOfReward[2].transform.DOScale(new Vector3(1f,1f,1f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        SoundManager._instance.itemUnlockSound(1f);

        combinationOfReward[3].transform.DOScale(new Vector3(1.2f,1.2f,1.2f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        comboText.text = "+" + gameManager.getComboCoins().ToString();
        combinationOfReward[3].transform.DOScale(new Vector3(1f,1f,1f), 0.2f);

    }
    

    /// <summary>
    /// Same dialog flow as levelFailed but without the energy cost, fail statistic or offer pack,
    /// and with a bonus-level gem award.
    /// </summary>
    public void levelOver()
    {
        if (ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins) == 2)
        {
            watchVideoText[1].text = "2x Coins";
        }
        else
        {
            watchVideoText[1].text = ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins).ToString() + "Coins";
        }
        if(gameManager.sideTarget != 0)
        {
            sideTarget.sprite = sideTargetSprite[gameManager.sideTarget];
            sideTarget.SetNativeSize();
            sideTarget.enabled = true;
        }

        SoundManager._instance.stopMusic();
        SoundManager._instance.levelFailSound(1f);

        if(gameManager != null)
        {
            levelText[1].text = "Level " + gameManager.levelNumber.ToString() + " - " + (gameManager.subLevelNumber + 1).ToString();
           
            // Only the current value is shown, always in the coins text, whichever target is
            // active.
            if(gameManager.currentTask == (int)TargetedItemNumber.Coins)
            {
                targetCoinsTextForLevelover.text = gameManager.currentCoins.ToString();
            }
            else if(gameManager.currentTask == (int)TargetedItemNumber.Dishes)
            {
                targetCoinsTextForLevelover.text = gameManager.serveDishes.ToString();
            }else if(gameManager.currentTask == (int)TargetedItemNumber.ThumbsUp)
            {
                targetCoinsTextForLevelover.text = gameManager.thumbsUp.ToString();
            }            
        }

        if(PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            // The bonus-level award is 5 gems per full 1000 coins: 2500 coins gives 2, so 10 gems;
            // under 1000 coins gives none.
            coinThousands = gameManager.currentCoins/1000;
            if(coinThousands > 0)
            {
                gems = coinThousands*5;
                ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = gems;
            }
        }
        targetGemsTextForLevelover.text = gems.ToString();

        levelOverDialogue.transform.parent.gameObject.SetActive(true);
        levelOverDialogue.SetActive(true);
        
        
        levelOverDialogue.transform.DOScale(new Vector3(1.2f,1.2f,1.2f), 0.3f).OnComplete(() => {
            levelOverDialogue.transform.DOScale(new Vector3(1f,1f,1f), 0.3f).OnComplete(() => {
                Time.timeScale = 0;
                DOTween.PauseAll();
            });
        });

        if(gameManager != null)
        {
            gameManager.showGems();
            gameManager.showCoins();
        }


    }

    IEnumerator stopGame(int wait)
    {
        yield return new WaitForSeconds(wait);
        Time.timeScale = 0;
        DOTween.PauseAll();
    }

    public void callAd()
    {
    }

    /// <summary>
    /// Sets prefs so the next scene reopens the level and target screens on the same level and
    /// sub-level, then loads.
    /// </summary>
    public void clickOnReplay()
    {
        Time.timeScale = 1;
        DOTween.PlayAll();
        commonThings("Replay Button Clicked From Game Complete");
        if (gameManager != null)
        {
            PlayerPrefs.SetInt(GameConstants.shouldTargetScreenOn, 1);
            PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive, 1);
            PlayerPrefs.SetInt(GameConstants.levelNumber, gameManager.levelNumber);
            PlayerPrefs.SetInt(GameConstants.subLevels, gameManager.subLevelNumber);

            StartCoroutine(Load(0));
        }
        else
        {            
            StartCoroutine(Load(2));
        }
    }

    public void clickOnHome()
    {
        Time.timeScale = 1;
        DOTween.PlayAll();
        commonThings("Map Button Clicked From Game Complete");
        // Clearing shouldLevelScreenActive is what sets this apart from clickOnNext, which sets it
        // to 1.
        PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive, 0);
        StartCoroutine(Load(0));
    }

    public void clickOnNext()
    {
        Time.timeScale = 1;
        DOTween.PlayAll();
        commonThings("Next Button Clicked From Game Complete");
        PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive, 1);
        StartCoroutine(Load(0));
    }
    public static bool IsWatch = false;
    /// <summary>
    /// Requests a rewarded video and tags it with the "GameComplete" marker that
    /// RewardedVideoComplete checks before paying out; IsWatch is static, so it is shared across
    /// instances.
    /// </summary>
    public void clickOnWatch()
    {
        FindObjectOfType<SDKManager>().AdShowRequest_Unity(SDKManager.AdType.Rewarded_Video, 10, "");
        FindObjectOfType<SDKManager>().showToast("观看视频获取3倍金币");
        GameConstants.checkForWatchVideo = "GameComplete";
        IsWatch = true;
    }

    public void calickOnSkipLevelWatchVedio()
    {
        SoundManager._instance.buttonSound(1f);
    }

    public void commonThings(string text)
    {
        Time.timeScale = 1;
        DOTween.PlayAll();

        SoundManager._instance.buttonSound(1f);
    }

    public void RewardedVideoComplete()
    {
        Debug.Log("In Game Complete giveRewardOnVideo");
        // The marker guard means a video finished while another screen holds the marker pays
        // nothing here.
        if (GameConstants.checkForWatchVideo == "GameComplete")
        {
            
            Debug.Log("In Game Complete Watch Video");
            if (ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins) == 2)
            {
                // With the multiplier result of 2, the payout is three times currentCoins, e.g.
                // 400 coins pays 1200; otherwise the returned value is paid as is. The count-up,
                // the credit and the reported amount use the same number in each branch.
                StartCoroutine(countRewardOfWatchVideo(3 * gameManager.currentCoins));
                ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 3 * gameManager.currentCoins;
                Dictionary<string, long> analytics = new Dictionary<string, long>();
                analytics.Add("coins", 3 * gameManager.currentCoins);
                analytics.Add("RewardedVideo", -1);
                GameOfWhales.Converting(analytics, "levelComplete");
            }
            else
            {
                StartCoroutine(countRewardOfWatchVideo(ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins)));
                ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins);
                Dictionary<string, long> analytics = new Dictionary<string, long>();
                analytics.Add("coins", ItemsEconomy.instance.coinsForWatchVideo(gameManager.currentCoins));
                analytics.Add("RewardedVideo", -1);
                GameOfWhales.Converting(analytics, "levelComplete");
            }

            gameManager.showCoins();
            SoundManager._instance.coinsCountSound(1f);

            // Hides the watch-video controls (the texts' parents) so they are no longer offered in
            // this dialog.
            for (int i = 0; i < watchVideoText.Length; i++)
            {
                watchVideoText[i].transform.parent.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Repeats the coin-row count-up of countTotalCoins for the video reward, ending on the reward
    /// amount.
    /// </summary>
    IEnumerator countRewardOfWatchVideo(int reward)
    {
        float counter = 1;
        combinationOfReward[0].transform.DOScale(new Vector3(1.2f,1.2f,1.2f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        combinationOfReward[0].transform.DOScale(new Vector3(1f,1f,1f), 0.2f);
        while(true)
        {
            SoundManager._instance.coinsCountSound(0.5f);
            int currentCoins = UnityEngine.Random.Range(0, reward);
            totalCoinsText.text = currentCoins.ToString();
            counter -= 0.05f;
            if(counter <= 0)
            {
                break;
            }
            yield return new WaitForSeconds(0.1f);
        }
        totalCoinsText.text = reward.ToString();
        SoundManager._instance.coinsAddSound(1f);
    }
    /// <summary>
    /// Shows the loading overlay when a GameManager is set, yields once so it can appear, then has
    /// GameManager change to scene 0.
    /// </summary>
    IEnumerator Load (int number)
    { 
        if (gameManager != null)
        {
            gameManager.uiManager.loading.SetActive(true);
        }
        yield return new WaitForSeconds(0);
        gameManager.changeScene(0);
    }

    public void openFacebookPage()
    {
    }
}
