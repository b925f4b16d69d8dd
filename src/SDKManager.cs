/*
 * Connects the Unity game to ad and quit functions on the current Android activity by calling its
 * Java methods by name through AndroidJavaClass and AndroidJavaObject. Awake sets the static Hide
 * flag when the SDK type is not AD or the platform is not Android. Once set, most calls return
 * early or return false, so the same scene runs in the editor. Start reads a channel string from
 * the activity and registers ad slots with IDs chosen for that channel; later show requests go
 * through AdShowRequest_Unity by numeric type. onAdClick grants whichever rewards other scripts
 * marked as pending through static flags, then clears those flags.
 */
using System.Collections;
using UnityEngine;

public class SDKManager : MonoBehaviour
{
    /// <summary>
    /// Kept as static alongside Hide, so it belongs to the class rather than any one instance.
    /// </summary>
    private static ADType m_ADType;

    /// <summary>
    /// Slot data read only by Demo1, which indexes m_Data 0 through 5, so the asset needs at least
    /// six entries there.
    /// </summary>
    [SerializeField]
    private AD_Data Multiple_ADdata;

    private static SDKManager instance;

    [SerializeField]
    public SDKType m_SDKType;

    /// <summary>
    /// Static and only ever set to true in this class, so one instance with a non-AD type hides the
    /// SDK for every instance for the rest of the process.
    /// </summary>
    private static bool Hide;

    /// <summary>
    /// Holds the channel string read in Start; other scripts can read it through the class.
    /// </summary>
    public static string type;

    /// <summary>
    /// Enables the Escape-key quit handling in Update.
    /// </summary>
    public bool UpdateToQuit;

    public bool IsShowBanner;

    /// <summary>
    /// Starts true, so debugLog prints unless this is changed.
    /// </summary>
    private bool isDebugLog = true;

    /// <summary>
    /// Value 4 is the type number AdShowRequest_Unity maps to UShowReward; types 1 to 3 are
    /// compared as plain literals.
    /// </summary>
    public static class AdType { public const ushort Rewarded_Video = 4; }

    /// <summary>
    /// Lazily finds the scene instance on first use and caches it; returns null if no SDKManager
    /// exists in the loaded scenes.
    /// </summary>
    public static SDKManager GetInstance()
    {
        if (instance == null)
        {
            instance = FindObjectOfType<SDKManager>();
        }

        return instance;
    }

    /// <summary>
    /// Runs before Start, so Hide is decided before any bridge call in Start can check it.
    /// </summary>
    private void Awake()
    {
        // Renames the object to a fixed name and keeps it across scene loads, so one object keeps
        // the cached reference for the whole session.
        base.gameObject.name = "SDKManager";
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
        if (m_SDKType != SDKType.AD)
        {
            Hide = true;
        }
        if (Application.platform != RuntimePlatform.Android)
        {
            Hide = true;
        }
    }

    /// <summary>
    /// Polls Escape every frame only when UpdateToQuit is set.
    /// </summary>
    private void Update()
    {
        if (UpdateToQuit && Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
            // SDK type 0 quits through Unity alone; any other type also calls the activity's
            // UQuitGame, the same split as Quit_UnityByType.
            if ((int)m_SDKType == 0)
            {
                Application.Quit();
            }
            else
            {
                Quit_Unity();
            }
        }
    }

    /// <summary>
    /// Registers six multi-native slots with slot numbers 1 to 6 from Multiple_ADdata, then other
    /// slot kinds with fixed IDs. initInterstitialAd2_Over uses the same ID as the
    /// UInitInterstitialAd2 call just before it.
    /// </summary>
    private void Demo1()
    {
        UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[0].ADID, Multiple_ADdata.m_Data[0].OPENID, 1, -1);
        UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[1].ADID, Multiple_ADdata.m_Data[1].OPENID, 2, -1);
        UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[2].ADID, Multiple_ADdata.m_Data[2].OPENID, 3, -1);
        UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[3].ADID, Multiple_ADdata.m_Data[3].OPENID, 4, -1);
        UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[4].ADID, Multiple_ADdata.m_Data[4].OPENID, 5, -1);
        UInitMultipleNativeInterstitialAd(Multiple_ADdata.m_Data[5].ADID, Multiple_ADdata.m_Data[5].OPENID, 6, -1);
        UInitNativeInterstitialAd("00000", "0000", 1, -1);
        UInitNativeInterstitialAd2("", "", 1, -1);
        UInitBanner("00000", "0000", 0, -1);
        // int.Parse throws FormatException if the event code string is not numeric.
        UInitReward("", "", int.Parse(EventTypeCode._eventCodeIndex2), -1);
        UInitInterstitialAd("00000", "000", 1, -1);
        UInitInterstitialAd2("mosad", "000", 1, -1);
        initInterstitialAd2_Over("mosad");
        UInitBanner("00000", "0000", 0, -1);
        UInitReward("", "", int.Parse(EventTypeCode._eventCodeIndex2), -1);
    }

    /// <summary>
    /// Logs at error level so the message stays visible in error-only log filters.
    /// </summary>
    private void debugLog(string str)
    {
        if (isDebugLog)
        {
            Debug.LogError(str);
        }
    }

    /// <summary>
    /// Does nothing when hidden; otherwise it picks slot IDs by comparing the channel string with
    /// fixed names. An unmatched or empty channel registers no slots, so later show calls reach the
    /// activity with nothing set up.
    /// </summary>
    private void Start()
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            // Reads the channel here, so the static type field is only filled when Start runs on a
            // shown SDK.
            type = GetChanel();
            if (type == "瞬玩")
            {
                UInitFullScreenVideo("121", "4307", 1, -1);
                UInitInterstitialAd("122", "4309", 2, -1);
                // Reward slot numbers come from the parsed event code rather than a literal, and
                // the open ID is empty.
                UInitReward("124", "", int.Parse(EventTypeCode._eventCodeIndex10), -1);
                UInitBanner("125", "4308", 0, -1);
            }
            else if (type == "youyou")
            {
                UInitFullScreenVideo("121", "4307", 1, -1);
                UInitInterstitialAd("122", "4309", 2, -1);
                UInitReward("124", "", int.Parse(EventTypeCode._eventCodeIndex10), -1);
                UInitBanner("125", "4308", 0, -1);
            }
            else if (type == "2345")
            {
                UInitFullScreenVideo("121", "4307", 1, -1);
                UInitInterstitialAd("122", "4309", 2, -1);
                UInitReward("124", "", int.Parse(EventTypeCode._eventCodeIndex10), -1);
                UInitBanner("125", "4308", 0, -1);
            }
            else if (type == "277")
            {
                UInitFullScreenVideo("121", "4307", 1, -1);
                UInitInterstitialAd("122", "4309", 2, -1);
                UInitReward("124", "", int.Parse(EventTypeCode._eventCodeIndex10), -1);
                UInitBanner("125", "4308", 0, -1);
            }
            else if (type == "7723")
            {
                UInitFullScreenVideo("121", "4307", 1, -1);
                UInitInterstitialAd("122", "4309", 2, -1);
                UInitReward("124", "", int.Parse(EventTypeCode._eventCodeIndex10), -1);
                UInitBanner("125", "4308", 0, -1);
            }
            else if (type == "7723分")
            {
                // This channel is the only branch that passes different open IDs; every other
                // branch passes 4307, 4309 and 4308.
                UInitFullScreenVideo("121", "7574", 1, -1);
                UInitInterstitialAd("122", "7573", 2, -1);
                UInitReward("124", "", int.Parse(EventTypeCode._eventCodeIndex10), -1);
                UInitBanner("125", "7572", 0, -1);
            }
            else if (type == "聚丰")
            {
                UInitFullScreenVideo("121", "4307", 1, -1);
                UInitInterstitialAd("122", "4309", 2, -1);
                UInitReward("124", "", int.Parse(EventTypeCode._eventCodeIndex10), -1);
                UInitBanner("125", "4308", 0, -1);
            }
        }
    }

    /// <summary>
    /// Only waits 1.5 seconds and then ends. It must be started with StartCoroutine to run at all.
    /// </summary>
    public IEnumerator startShowAdvertising(ShowAdvertisingCode showAdvertising = ShowAdvertisingCode._SHIPIN)
    {
        yield return new WaitForSeconds(1.5f);
    }

    /// <summary>
    /// Shows the banner every 15 seconds, starting 15 seconds after the call. Each call adds
    /// another schedule, and CancelInvoke in UCloseBanner stops all of them.
    /// </summary>
    public void RepeatShowBan()
    {
        InvokeRepeating("showBan", 15f, 15f);
    }

    /// <summary>
    /// Cancels the repeating banner first so the schedule cannot show it again right after closing.
    /// Unlike the other bridge calls, it does not check Hide.
    /// </summary>
    public void UCloseBanner()
    {
        CancelInvoke("showBan");
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            if (androidJavaObject != null)
            {
                androidJavaObject.Call("UCloseBanner");
            }
        }
    }

    /// <summary>
    /// Type 1 maps to UShowBanner in AdShowRequest_Unity, and the ID is ignored there.
    /// </summary>
    public void showBan()
    {
        AdShowRequest_Unity(1);
    }

    /// <summary>
    /// The enum is cast to its numeric type, and the ID string is parsed to int, which throws on
    /// non-numeric text. For example, type 4 with "3" calls UShowReward(3).
    /// </summary>
    public void ShowAdvertising(ShowAdvertisingCode showAdvertising, string AdvertisingID, string str = "")
    {
        AdShowRequest_Unity((ushort)showAdvertising, int.Parse(AdvertisingID));
        debugLog(str);
    }

    /// <summary>
    /// Type 2 with ID 1 requests interstitial slot 1.
    /// </summary>
    private void ShowAdvertising2()
    {
        AdShowRequest_Unity(2, 1);
    }

    /// <summary>
    /// Returns an empty string when hidden, which matches none of the channel names in Start.
    /// </summary>
    public string GetChanel()
    {
        if (Hide)
        {
            return "";
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            return androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity").Call<string>("UChannel");
        }
    }

    /// <summary>
    /// This and the other query methods below return false when hidden; otherwise they return the
    /// activity's Java boolean for the given slot number.
    /// </summary>
    public bool InterstitialAdHide(int param)
    {
        if (Hide)
        {
            return false;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            return androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity").Call<bool>("isInterstitialAdHide", param);
        }
    }

    public bool InterstitialAdHide2(string adId, int param)
    {
        if (Hide)
        {
            return false;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            // Only this query checks the activity for null before calling it.
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            if (activity == null)
            {
                return false;
            }
            return activity.Call<bool>("isInterstitialAdHide2", adId, param);
        }
    }

    public bool isNativeInterstitialAdHide(int param)
    {
        if (Hide)
        {
            return false;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            return androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity").Call<bool>("isNativeInterstitialAdHide", param);
        }
    }

    public bool isNativeInterstitialAdHide2(string adId, int param)
    {
        if (Hide)
        {
            return false;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            return androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity").Call<bool>("isNativeInterstitialAdHide2", adId, param);
        }
    }

    public bool isRewardHide(int param)
    {
        if (Hide)
        {
            return false;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            return androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity").Call<bool>("isRewardHide", param);
        }
    }

    /// <summary>
    /// Each init method passes the activity itself as the first Java argument, followed by the slot
    /// IDs, slot number and limit; every shown call passes -1 as the limit.
    /// </summary>
    private void UInitFullScreenVideo(string adId, string openId, int param, int limit)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("UInitFullScreenVideo", activity, adId, openId, param, limit);
        }
    }

    private void UInitInterstitialAd(string adId, string openId, int param, int limit)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("UInitInterstitialAd", activity, adId, openId, param, limit);
        }
    }

    private void UInitInterstitialAd2(string adId, string openId, int param, int limit)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("UInitInterstitialAd2", activity, adId, openId, param, limit);
        }
    }

    private void UInitNativeInterstitialAd(string adId, string openId, int param, int limit)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("UInitNativeInterstitialAd", activity, adId, openId, param, limit);
        }
    }

    private void UInitNativeInterstitialAd2(string adId, string openId, int param, int limit)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("UInitNativeInterstitialAd2", activity, adId, openId, param, limit);
        }
    }

    private void initInterstitialAd2_Over(string adId)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity").Call("initInterstitialAd2_Over", adId);
        }
    }

    private void UInitReward(string adId, string openId, int param, int limit)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("UInitReward", activity, adId, openId, param, limit);
        }
    }

    /// <summary>
    /// The third argument is named gravity here, and every shown call passes 0.
    /// </summary>
    private void UInitBanner(string adId, string openId, int gravity, int limit)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("UInitBanner", activity, adId, openId, gravity, limit);
        }
    }

    /// <summary>
    /// The ID array is passed as a Java string array, one entry per ad ID in the group.
    /// </summary>
    private void UInitMultipleNativeInterstitialAd(string[] adId, string openId, int param, int limit)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            // Slot numbers 1 to 6 in Demo1 keep each group separate on the Java side.
            activity.Call("UInitMultipleNativeInterstitialAd", activity, adId, openId, param, limit);
        }
    }

    /// <summary>
    /// The ADID string is sent only for the two variants ending in 2. The others send just the slot
    /// number, and an ADType value not listed in the switch sends nothing.
    /// </summary>
    private void ShowinitInterstitialAd(ADType AD_TYPE, int Parm, string ADID = "")
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            if (activity != null)
            {
                switch (AD_TYPE)
                {
                    case ADType.NORMAL_1:
                        activity.Call("UShowInterstitialAd", Parm);
                        break;
                    case ADType.NORMAL_2:
                        activity.Call("UShowInterstitialAd2", ADID, Parm);
                        break;
                    case ADType.NATIVE_1:
                        activity.Call("UShowNativeInterstitialAd", Parm);
                        break;
                    case ADType.NATIVE_2:
                        activity.Call("UShowNativeInterstitialAd2", ADID, Parm);
                        break;
                    case ADType.NATIVE_MUL:
                        activity.Call("UShowMultipleNativeInterstitialAd", Parm);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Maps type numbers to activity methods: 1 shows the banner, 2 the interstitial, 3 the
    /// full-screen video and 4 the reward, each with ID as the slot. Any other type is only
    /// printed.
    /// </summary>
    public void AdShowRequest_Unity(ushort Type, int ID = 0, string AD_ID = "")
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            // Returns quietly if no current activity is available.
            if (activity == null)
            {
                return;
            }
            if (Type == 1)
            {
                activity.Call("UShowBanner");
            }
            else if (Type == 2)
            {
                activity.Call("UShowInterstitialAd", ID);
            }
            else if (Type == 3)
            {
                activity.Call("UShowFullScreenVideo", ID);
            }
            else if (Type == AdType.Rewarded_Video)
            {
                activity.Call("UShowReward", ID);
            }
            else
            {
                MonoBehaviour.print("=========>>>>>>AdTypeUnknown" + Type);
            }
        }
    }

    /// <summary>
    /// Shows a message through the activity's showToast; it does nothing when hidden or when no
    /// activity is available.
    /// </summary>
    public void showToast(string msg)
    {
        if (Hide)
        {
            return;
        }
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            if (activity != null)
            {
                activity.Call("showToast", msg);
            }
        }
    }

    /// <summary>
    /// Not gated by Hide, so it reaches the activity even when other bridge calls are suppressed.
    /// </summary>
    public void Quit_Unity()
    {
        MonoBehaviour.print("SDKQuit");
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject activity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
            if (activity != null)
            {
                // Passes the activity itself as the argument, the same way the init methods do.
                activity.Call("UQuitGame", activity);
            }
        }
    }

    /// <summary>
    /// Same choice as the Escape handling in Update, but callable from other scripts without a key
    /// press.
    /// </summary>
    public void Quit_UnityByType()
    {
        if ((int)m_SDKType == 0)
        {
            Application.Quit();
        }
        else
        {
            Quit_Unity();
        }
    }

    private void onAdReady(object obj)
    {
    }

    private void onAdClose(object obj)
    {
    }

    private void onAdShow(object obj)
    {
    }

    private void onAdFailed(object obj)
    {
    }

    /// <summary>
    /// Acts only when the argument is the string "10"; a non-string argument becomes null and
    /// matches nothing. Every pending flag is checked in turn, so one call can grant several
    /// rewards, and each flag is cleared after its grant so a later "10" does not grant it again.
    /// </summary>
    private void onAdClick(object obj)
    {
        MonoBehaviour.print("onAdClick===" + obj);
        if (obj == null)
        {
            return;
        }
        string text = obj as string;
        if (text == "10")
        {
            if (Shop.IsBuyCoins)
            {
                // Adds 500 coins, then refreshes the display on LevelManager if one exists,
                // otherwise on GameManager.
                FindObjectOfType<Shop>().addCoins(500);
                if (FindObjectOfType<LevelManager>() != null)
                {
                    FindObjectOfType<LevelManager>().showCoins();
                }
                else if (FindObjectOfType<GameManager>() != null)
                {
                    FindObjectOfType<GameManager>().showCoins();
                }
                Shop.IsBuyCoins = false;
            }
            if (Shop.IsBuyGems)
            {
                // Adds 50 gems with the same display refresh order as the coin branch.
                FindObjectOfType<Shop>().addGems(50);
                if (FindObjectOfType<LevelManager>() != null)
                {
                    FindObjectOfType<LevelManager>().showGems();
                }
                else if (FindObjectOfType<GameManager>() != null)
                {
                    FindObjectOfType<GameManager>().showGems();
                }
                Shop.IsBuyGems = false;
            }
            if (Shop.IsBuyPacks)
            {
                // Records the offer pack purchase and then sets each of the four boost totals to
                // 1.
                InAppPurchases.PurchaseItem(GameConstants.offerPack1, this);
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 1;
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 1;
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 1;
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 1;
                Shop.IsBuyPacks = false;
            }
            if (GameManager.IsGetMoreTime)
            {
                FindObjectOfType<GameManager>().GetMoreTime();
                GameManager.IsGetMoreTime = false;
            }
            if (GameManager.IsGetMoreCustomers)
            {
                FindObjectOfType<GameManager>().GetMoreCostumers();
                GameManager.IsGetMoreCustomers = false;
            }
            if (AutoServeCustomerBoost.IsAutoServer)
            {
                FindObjectOfType<AutoServeCustomerBoost>().AutoServer();
                AutoServeCustomerBoost.IsAutoServer = false;
            }
            if (GameComplete.IsWatch)
            {
                FindObjectOfType<GameComplete>().RewardedVideoComplete();
                GameComplete.IsWatch = false;
            }
            // The watch-video tag picks which screen receives the completion call. It is reset to
            // empty afterwards even when it matched none of the three tags.
            if (GameConstants.checkForWatchVideo == "MainMenucheck") FindObjectOfType<MainMenuUI>().RewardedVideoComplete();
            if (GameConstants.checkForWatchVideo == "ShopCheck") FindObjectOfType<Shop>().RewardedVideoComplete();
            if (GameConstants.checkForWatchVideo == "RewardedGems") FindObjectOfType<RewardedGems>().RewardedVideoComplete();
            GameConstants.checkForWatchVideo = "";
        }
    }

    /// <summary>
    /// Splits the message on underscores and stops unless there are exactly two parts and the
    /// second is "1"; for example "x_1" passes and "x_2" returns.
    /// </summary>
    private void onShowMsg(object obj)
    {
        MonoBehaviour.print("onShowMsg===" + obj);
        if (obj == null)
        {
            return;
        }
        string[] array = (obj as string).Split('_');
        if (array.Length != 2 || !(array[1] == "1"))
        {
            return;
        }
    }
}
