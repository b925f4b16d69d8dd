/*
 * Runs a daily reward wheel. initializeSpin opens it on the first launch and whenever at least a
 * day has passed since the stored spin time. schedualSpin opens the panel, stores the time and
 * schedules a notification a day later. clickOnSpinbutton picks a reward index and a number of
 * turns; SpinTheWheel eases the wheel along a random curve while playSound loops, then shows the
 * claim dialog. giveReward grants the item for that index and closes both panels.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpinWheel : MonoBehaviour
{
    [Header("Scripts")] public MainMenuUI mainMenuUI;
    public static SpinWheel spinWheel;
    [Header("GameObjects")] 
    public GameObject claimRewardDialogue;
    public GameObject spin;
    public GameObject dailySpin;

    [Header("Other UI")]
    public Image claimRewardImage;

    [Header("Other Variables")]
    public List<Sprite> reward;
    public List<AnimationCurve> animationCurves;
    private bool spinning;
    private float anglePerItem;
    private int randomTime;
    private int itemNumber;
    private bool isSpinStopped;

    private void Awake()
    {
        // Only the first instance to wake is kept in the static field; later instances leave it
        // unchanged.
        if (spinWheel == null)
        {
            spinWheel = this;
        }
    }
    private void Start() { initializeSpin(); }
    public void initializeSpin()
    {
        spinning = false;
        // This is integer division: 8 rewards give 45 degrees, while 7 give 51 and lose the
        // remainder.
        anglePerItem = 360 / reward.Count;
        // On the first launch schedualSpin writes a timestamp, so the Convert call below has a
        // stored value to parse.
        if (PlayerPrefs.GetInt(GameConstants.isDailySpinForFirstTime, 0) == 0)
        {
            PlayerPrefs.SetInt(GameConstants.isDailySpinForFirstTime, 1);
            schedualSpin();
        }
        // Ticks divided by TicksPerMillisecond gives milliseconds on the same scale as the stored
        // value, so the difference is in milliseconds; 86,400,000 is one day.
        long now = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        long lastSpin = Convert.ToInt64(PlayerPrefs.GetString(GameConstants.dailySpinInMiliSecondsToStore));
        long difference = now - lastSpin;
        Debug.Log(difference + "is Difference in MiliSeconds");
        if (difference >= 86400000L)
        {
            schedualSpin();
        }
    }

    void schedualSpin()
    {
        clickOnDailySpinButton();
        long now = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        PlayerPrefs.SetString(GameConstants.dailySpinInMiliSecondsToStore, now.ToString());

        // The delay 24*60*60 is one day in seconds, matching the day check in initializeSpin.
        SCLocalNotification.SendNotification(2222,
      24 * 60 * 60,
      Application.productName,
      "You Daily Free Reward is Ready to be Collected.",
      new Color32(0xff, 0x44, 0x44, 255),
      true,
      true,
      true,
      "notify_icon_big",
      "notify_icon_small",
      null,
      "default");
    }
    public void clickOnSpinbutton()
    {
        // StartCoroutine runs SpinTheWheel up to its first yield, so spinning is already true when
        // this returns; only giveReward clears it.
        if (!spinning)
        {
            System.Random rnd = new System.Random();
            // The upper bound of Next is exclusive, so this gives 6 to 9; the value is both the
            // number of full turns and the duration in seconds.
            randomTime = rnd.Next(6, 10);
            Debug.Log(randomTime + " is Random Time");
            itemNumber = rnd.Next(0, reward.Count);
            // Example: 7 turns, item 3 and 45 degrees per item give 2520 + 135 + 20 = 2675
            // degrees.
            float maxAngle = 360 * randomTime + (itemNumber * anglePerItem) + 20;
            isSpinStopped = false;
            StartCoroutine(SpinTheWheel(randomTime, maxAngle));
            StartCoroutine(playSound());
            SoundManager._instance.spiningSound(1f);
        }
    }

    /// <summary>
    /// Plays the spin sound every 0.3 s until SpinTheWheel sets isSpinStopped.
    /// </summary>
    IEnumerator playSound()
    {
        while (true)
        {
            SoundManager._instance.spiningSound(1f);
            if (isSpinStopped)
            {
                break;
            }
            yield return new WaitForSeconds(0.3f);
        }
    }
    IEnumerator SpinTheWheel(float time, float maxAngle)
    {
        spinning = true;
        SoundManager._instance.spiningSound(1f);
        float timer = 0.0f;
        float startAngle = spin.transform.eulerAngles.z;
        // The target becomes relative to the start angle, so the curve goes from 0 to this delta;
        // adding startAngle back lands on the absolute target.
        maxAngle = maxAngle - startAngle;

        System.Random random = new System.Random();
        int animationCurveNumber = random.Next(0, animationCurves.Count);

        while (timer < time)
        {
            // The curve is sampled on normalized time from 0 to 1, and its value scales the angle
            // delta.
            float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer / time);
            spin.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle + startAngle);
            timer += Time.deltaTime;
            yield return 0;
        }
        isSpinStopped = true;
        SoundManager._instance.spinStopedSound(1f);
        // Snaps to the exact target, because the loop ends on a frame boundary before the curve
        // reaches 1.
        spin.transform.eulerAngles = new Vector3(0.0f, 0.0f, maxAngle + startAngle);
        claimRewardImage.sprite = reward[itemNumber];
        claimRewardImage.SetNativeSize();
        yield return new WaitForSeconds(1f);
        claimRewardDialogue.SetActive(true);
        SoundManager._instance.popUpSound(1f);
        claimRewardDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            claimRewardDialogue.transform.DOScale(Vector3.one, 0.3f);
        });
    }

    public void giveReward()
    {
        // Case numbers must follow the order of the reward sprites. An index above 7 grants
        // nothing but still closes the dialog.
        switch (itemNumber)
        {
            case 0:
                ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 20;
                SoundManager._instance.coinsAddSound(1f);
                break;
            case 1:
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 1;
                SoundManager._instance.sparckleSound(1f);
                break;
            case 2:
                ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 500;
                SoundManager._instance.sparckleSound(1f);
                break;
            case 3:
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 1;
                SoundManager._instance.sparckleSound(1f);
                break;
            case 4:
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 1;
                SoundManager._instance.sparckleSound(1f);
                break;
            case 5:
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 1;
                SoundManager._instance.sparckleSound(1f);
                break;
            case 6:
                ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 30;
                SoundManager._instance.sparckleSound(1f);
                break;
            case 7:
                ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 300;
                SoundManager._instance.sparckleSound(1f);
                break;
            default:
                break;
        }

        SoundManager._instance.popUpSound(1f);
        claimRewardDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            claimRewardDialogue.transform.DOScale(Vector3.one, 0.3f).OnComplete(()=> {
                claimRewardDialogue.SetActive(false);
                clickOnCrossButton();
             });
        });
        // Cleared here, so another spin is possible only after the reward is claimed.
        spinning = false;
        mainMenuUI.showGems();
        mainMenuUI.showCoins();



    }

    public void clickOnCrossButton()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);
        Debug.Log("Hello");
        dailySpin.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() =>
        {
            dailySpin.transform.DOScale(Vector3.one, 0.3f).OnComplete(()=> {
                dailySpin.SetActive(false);
                claimRewardDialogue.SetActive(false);
             });
        });
    }

    public void clickOnDailySpinButton()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);
        dailySpin.SetActive(true);
        // The first child's resting scale is 0.7; it bounces through 0.9 on the way there.
        dailySpin.transform.GetChild(0).DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.3f).OnComplete(() =>
        {
            dailySpin.transform.GetChild(0).DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.3f);
        });
    }

}
