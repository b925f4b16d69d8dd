/*
 * Runs a daily subscription reward: when InAppPurchases reports an active subscription, the time
 * since the last claim, stored in PlayerPrefs as milliseconds, becomes a countdown to 24 hours
 * that TimerRunning shows each second. When it reaches zero the claim button replaces the timer.
 * Claiming grants coins and boosters, stores the new claim time, schedules a local notification
 * for 24 hours later and restarts the countdown through initializeSubscription. The other methods
 * open and close the subscription, offer and congratulation dialogs with a scale-up-then-back
 * tween.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;


public class GameSubscriptionHandler : MonoBehaviour
{
    [Header("Scripts")]
    public MainMenuUI mainMenuUI;

    /// <summary>
    /// Set by the first instance to wake; later instances leave it as is.
    /// </summary>
    public static GameSubscriptionHandler instance;

    [Header("GameObjects")]
    public GameObject _subscriptionDialogue;
    public GameObject _subsciptionOfferDialogue;
    public GameObject _congratulationDialogue;

    public GameObject _claimButton;//to be activated at the time of reward
    public GameObject _getOfferButton;//to be activated at the time of reward
    public GameObject _timerButton;//to be activated at time of timer running

    [Header("Other UI")]
    public Text _timerText;

    /// <summary>
    /// 86,400,000 ms; it is both the countdown length and the cap on elapsed time.
    /// </summary>
    long requiredDifference = 1000 * 60 * 60 * 24; //for 24 hours

    /// <summary>
    /// Time still to wait; TimerRunning reads differenceInSeconds and recomputes it each tick.
    /// </summary>
    long diffrenceInMiliSeconds;
    long differenceInSeconds;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    void Start() { initializeSubscription(); }

    public void initializeSubscription()
    {
        Debug.Log("IsSubscribed: " + InAppPurchases.instance.CheckIfSubscriptionExist());

        // Without a subscription no countdown starts and the buttons keep whatever state they had.
        if(!InAppPurchases.instance.CheckIfSubscriptionExist())
        {       
            return;
        }

        long now = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        // With no stored claim time the default "0" makes the elapsed time huge, so it is capped
        // and the countdown is already zero, showing the claim button at once.
        long claimedAt = Convert.ToInt64(PlayerPrefs.GetString(GameConstants.subscriptionInMiliSecondsToStore, "0"));
        long diff = now - claimedAt;
        if (diff>requiredDifference)
        {
            //24 hours or more have passed
            diff = requiredDifference;
        }
// Claimed 10 hours ago: diff is 36,000,000 ms, leaving 50,400,000 ms, so 50,400 s (14 h) remain.
diffrenceInMiliSeconds = requiredDifference - diff;
differenceInSeconds = diffrenceInMiliSeconds / 1000;
        StartCoroutine(TimerRunning());

  }
    

  public void SubscriptionDelayStartOver()
  {
        // Starts a new 24-hour window from now and schedules notification id 3333 for 86,400 s
        // later; the claim time is stored before initializeSubscription so the countdown reads the
        // new value.
        long now = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        
        PlayerPrefs.SetString(GameConstants.subscriptionInMiliSecondsToStore, now.ToString());
        
        SCLocalNotification.SendNotification(3333, 24 * 60 * 60, Application.productName, "You Subscription Reward is Ready to be Collected.", new Color32(0xff, 0x44, 0x44, 255), true, true, true, "notify_icon_big", "notify_icon_small");

        initializeSubscription();
  }

    /// <summary>
    /// Grants 2 of each of four boosters and 1000 coins, then restarts the window;
    /// ClaimSubscriptionReward does the same.
    /// </summary>
    public void GiveSubscriptionReward()
    {
        //1000 coins and 2 of every boosters
        
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 2;
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 2;
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 2;
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 2;
        addCoins(1000);
        SubscriptionDelayStartOver();
        SoundManager._instance.popUpSound(1f);

        _congratulationDialogue.SetActive(true);
        _congratulationDialogue.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.3f).OnComplete(() => {
            _congratulationDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
        });
    }
    public void ClaimSubscriptionReward()
    {
        //1000 coins and 2 of every boosters

        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 2;
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 2;
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 2;
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 2;
        addCoins(1000);
        SubscriptionDelayStartOver();
        SoundManager._instance.popUpSound(1f);

        _congratulationDialogue.SetActive(true);
        _congratulationDialogue.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.3f).OnComplete(() => {
            _congratulationDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
        }); 
    }

    //Button clicked function callers

    public void clickOnSubscriptionButton()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);

        _subscriptionDialogue.SetActive(true);
        _subscriptionDialogue.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.3f).OnComplete(() => {
            _subscriptionDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
        });
    }

    public void clickOnCongratulationDialogue()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);

        _congratulationDialogue.SetActive(true);
        _congratulationDialogue.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.3f).OnComplete(() => {
            _congratulationDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
        });
    }

    public void clickOnSubscriptionOfferButton()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);

        _subsciptionOfferDialogue.SetActive(true);
        _subsciptionOfferDialogue.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.3f).OnComplete(() => {
            _subsciptionOfferDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f);
        });
    }

    /// <summary>
    /// Closing the congratulation dialog also closes the subscription and offer dialogs once the
    /// tween has finished.
    /// </summary>
    public void clickOnCrossButtonOfCongrates()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);
        
        _congratulationDialogue.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.3f).OnComplete(() => {
            _congratulationDialogue.transform.DOScale(Vector3.one, 0.3f).OnComplete(() => {
                _congratulationDialogue.SetActive(false);
                _subscriptionDialogue.SetActive(false);
                _subsciptionOfferDialogue.SetActive(false);

            });
        });
        
    }

    public void clickOnCrossButtonOfOfferDialogue()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);
        _subsciptionOfferDialogue.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.3f).OnComplete(() => {
            _subsciptionOfferDialogue.transform.DOScale(Vector3.one, 0.3f).OnComplete(() => {
                _subsciptionOfferDialogue.SetActive(false);
            });
        });
    }

    public void clickOnCrossButtonOfSubscription()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);
        _subscriptionDialogue.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.3f).OnComplete(() => {
            _subscriptionDialogue.transform.DOScale(Vector3.one, 0.3f).OnComplete(() => {
                _subscriptionDialogue.SetActive(false);
            });
        });
    }


    /// <summary>
    /// Credits through ItemsEconomy and refreshes the coin display on the level selection screen's
    /// LevelManager.
    /// </summary>
    public void addCoins(int coins)
    {
        ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = coins;
        mainMenuUI.levelSelectionScreen.GetComponent<LevelManager>().showCoins();
    }
    

    /// <summary>
    /// Shows only the timer button while counting, then swaps it for the claim button.
    /// </summary>
    IEnumerator TimerRunning()
    {
        _getOfferButton.SetActive(false);
        _claimButton.SetActive(false);
        _timerButton.SetActive(true);

        while (true)
        {

            int intDifferenceInSeconds = (int)differenceInSeconds;

            // Splits seconds into h:m:s, e.g. 3725 s shows 01:02:05.
            int h = intDifferenceInSeconds / 3600;
            Debug.Log("hour: " + h);
            int secondsLeft = (intDifferenceInSeconds % 3600);
            int m = secondsLeft / 60;
            Debug.Log("minutes: " + m);
            int s = secondsLeft % 60;
            Debug.Log("seconds: " + s);

            // Checked before the text is written, so the timer never shows zero; the loop ends on
            // the first tick at or below zero.
            if (differenceInSeconds <= 0) break;

            _timerText.text = string.Format("{0:00}:{1:00}:{2:00}", h, m, s);

            yield return new WaitForSeconds(1);
            
            // Read from the clock again, so time spent paused or in the background counts too.
            differenceInSeconds = (requiredDifference - (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - Convert.ToInt64(PlayerPrefs.GetString(GameConstants.subscriptionInMiliSecondsToStore, "0")))) / 1000;

        }
        _claimButton.SetActive(true);
        _timerButton.SetActive(false);
    }
}
