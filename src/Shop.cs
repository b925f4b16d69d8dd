/*
 * Runs the in-game shop panel. Awake loads saved special offers and applies each one, either as a
 * boost price factor or as a count multiplier on a matching SKU. OnEnable then draws old and
 * boosted amounts for the affected packs and boosts. Button handlers spend gems on boosts, request
 * rewarded videos for coin, gem and boost packs, or start store purchases with this object as the
 * callback receiver. PurchaseSuccessful grants what the bought SKU holds and reports each grant
 * through GameOfWhales.Converting. Unity calls Awake before OnEnable on the same object, so the
 * multipliers are already set when the panel is first drawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Shop : MonoBehaviour, InAppPurchasesCallBacks {
    #region Variables

    [Header ("GameObject")]
    public GameObject removeAdsButton;
    public GameObject[] gemsAndCoins;
    public GameObject freeCoinsButton;

    [Header ("Managers")]
    public GameManager gameManager;
    public LevelManager levelManager;

    /// <summary>
    /// Index 0 is the sprite for the selected tab icon and index 1 is for every unselected one, as
    /// clickOnEnableMode uses them.
    /// </summary>
    public Sprite[] whiteAndBlackSprites;
    /// <summary>
    /// clickOnEnableMode loops over gemsAndCoins.Length and indexes this array with the same i, so
    /// it needs at least that many entries.
    /// </summary>
    public Image[] coinsAndGemsImages;
    /// <summary>
    /// Shown while remove-ads has not been bought and hidden once it has, by
    /// checkForRemoveAdButton.
    /// </summary>
    public Text loadingInappText;

    /// <summary>
    /// These four counters are written by ShowBoostValues from the ItemsEconomy totals.
    /// </summary>
    public Text stoveBoostCounter;
    public Text instantBoostCounter;
    public Text doubleCoinsBoostCounter;
    public Text customerBoostCounter;
    /// <summary>
    /// propagateInApps sets this to the SKU whose ID matches the purchased product, and
    /// PurchaseSuccessful reads its Coins, Gems, BoostCount and countFactor straight afterwards.
    /// </summary>
    private SKU currenSku;

    [Header ("PlaceHolders for Coins & Gems Display in Shop")]
    public SimplePackTextHolder coin1Pack;
    public SimplePackTextHolder coin2Pack;
    public SimplePackTextHolder coin3Pack;
    public SimplePackTextHolder coin4Pack;
    public SimplePackTextHolder coin5Pack;
    public SimplePackTextHolder coin6Pack;

    public SimplePackTextHolder gems1Pack;
    public SimplePackTextHolder gems2Pack;
    public SimplePackTextHolder gems3Pack;
    public SimplePackTextHolder gems4Pack;
    public SimplePackTextHolder gems5Pack;
    public SimplePackTextHolder gems6Pack;

    public OfferPackTextHolder Offer1Stuff;
    public OfferPackTextHolder Offer2Stuff;
    public OfferPackTextHolder Offer3Stuff;
    public OfferPackTextHolder Offer4Stuff;
    public OfferPackTextHolder Offer5Stuff;

    /// <summary>
    /// ShowBoostprices fills these from boosts[0] to boosts[3], in the order Unburnt, InstantCook,
    /// AngryCustomer, DoubleCoins, which is the same order SettingInappOffers writes.
    /// </summary>
    public SimplePackTextHolder DoubleCoins;
    public SimplePackTextHolder AngryCustomer;
    public SimplePackTextHolder Unburnt;
    public SimplePackTextHolder InstantCook;

    /// <summary>
    /// These are static, so they are shared by all Shop instances and readable without a reference.
    /// Each is set to true when its rewarded video is requested and is not cleared in this class.
    /// </summary>
    public static bool IsBuyCoins;
    public static bool IsBuyGems;
    public static bool IsBuyPacks;
    #endregion

    #region Unity Functions
    void Awake ()
    {
        Debug.Log ("AwakeCalled");
        string txtContents = mGameOfWhales.Instance.getStringFromFile (Application.persistentDataPath + "// SpecialOffers.txt");
        // An empty string leaves GowOffers as it is, so the loop below reapplies whatever list
        // mGameOfWhales already holds.
        if (txtContents != "")
            mGameOfWhales.Instance.GowOffers = JsonHelper.FromJson<SpecialOffer> (txtContents);
        // Each offer overwrites its target, so when two offers name the same product the later one
        // wins.
        foreach (SpecialOffer soff in mGameOfWhales.Instance.GowOffers) {
            SettingInappOffers (soff);
        }
    }

    /// <summary>
    /// Runs every time the shop is shown. For the 500-coin pack, the gems pack and offer pack 1, it
    /// writes the base label. When the SKU's countFactor is above 1, it also shows the
    /// strike-through line, starts the offer timer keyed by the SKU ID and writes the multiplied
    /// amount.
    /// </summary>
    void OnEnable ()
    {

        foreach (SKU sku in InAppPurchases.instance.SKUS) {
            if (sku.ID == GameConstants.coinPackOf500) {
                coin1Pack.oldHolder.text = "500";
                if (sku.countFactor > 1) {
                    coin1Pack.CutLine.SetActive (true);
                    coin1Pack._timer.StartTimer (sku.ID);
                    // Worked example: Coins 500 with countFactor 2 makes the new label read 1000.
                    coin1Pack.newHolder.text = (sku.Coins * sku.countFactor).ToString ();
                    coin1Pack.NewPanel.SetActive (true);
                }
            } else if (sku.ID == GameConstants.gemsPackOf100) {
                gems1Pack.oldHolder.text = "50";
                if (sku.countFactor > 1) {
                    gems1Pack.CutLine.SetActive (true);
                    gems1Pack._timer.StartTimer (sku.ID);
                    gems1Pack.newHolder.text = (sku.Gems * sku.countFactor).ToString ();
                    gems1Pack.NewPanel.SetActive (true);
                }
            } else if (sku.ID == GameConstants.offerPack1) {
                Offer1Stuff.OldOfferCoins.text = sku.Coins.ToString ();
                Offer1Stuff.OldOfferGems.text = sku.Gems.ToString ();
                if (sku.countFactor > 1) {
                    Offer1Stuff.CutLine.SetActive (true);
                    Offer1Stuff._timer.StartTimer (sku.ID);
                    Offer1Stuff.NewPanel.SetActive (true);
                    Offer1Stuff.NewOfferCoins.text = (sku.Coins * sku.countFactor).ToString ();
                    Offer1Stuff.NewOfferGems.text = (sku.Gems * sku.countFactor).ToString ();
                }
            }
        }
        // Boost prices read levelManager._boostManager, so they are drawn only when a level
        // manager is assigned.
        if (levelManager != null) {
            ShowBoostValues ();
            ShowBoostprices ();
        }

    }

    void Start () {

    }
    #endregion

    #region private Methods

    #endregion

    #region public Methods
    /// <summary>
    /// A stored isRemoveAds of 0, which is also the default when nothing was saved, means ads are
    /// still on: the button stays white and the loading text shows. Any other value greys out and
    /// hides the button. With no button assigned, nothing happens.
    /// </summary>
    public void checkForRemoveAdButton () {
        if (removeAdsButton != null) {
            if (PlayerPrefs.GetInt (GameConstants.isRemoveAds, 0) == 0) {
                Debug.Log ("HEllo 2");
                (removeAdsButton.GetComponent<Image> ()).color = Color.white;
                loadingInappText.gameObject.SetActive (true);
            } else {
                Debug.Log ("HEllo");
                loadingInappText.gameObject.SetActive (false);
                (removeAdsButton.GetComponent<Image> ()).color = Color.gray;
                removeAdsButton.SetActive (false);
            }
        }
    }

    /// <summary>
    /// Cycles a saved counter through 0, 1, 2, 3, 0. From a fresh 0, calls one to three raise it to
    /// 3, and the fourth call resets it and plays the popup sound. A stored value above 3 only
    /// keeps growing and never reaches the reset branch.
    /// </summary>
    public void CheckForWhyAdsDialogue () {
        int valueToCheck = PlayerPrefs.GetInt (GameConstants.adsPopupShowGamePlay, 0);
        if (valueToCheck == 3) {
            valueToCheck = 0;
            SoundManager._instance.popUpSound (1);
        } else {
            valueToCheck += 1;
        }
        PlayerPrefs.SetInt (GameConstants.adsPopupShowGamePlay, valueToCheck);
    }

    /// <summary>
    /// Activates the panel whose index equals number and gives its icon sprite 0; all other panels
    /// are hidden and get sprite 1. A number outside the array range hides every panel. Tab 3 also
    /// redraws boosts, which needs levelManager to be set.
    /// </summary>
    public void clickOnEnableMode (int number) {
        SoundManager._instance.buttonSound (1);
        for (int i = 0; i < gemsAndCoins.Length; i++) {
            if (number == i) {
                coinsAndGemsImages[i].sprite = whiteAndBlackSprites[0];
                gemsAndCoins[i].SetActive (true);
            } else {
                coinsAndGemsImages[i].sprite = whiteAndBlackSprites[1];
                gemsAndCoins[i].SetActive (false);
            }
        }
        if (number == 3) {
            ShowBoostValues ();
            ShowBoostprices ();
        }

    }
    /// <summary>
    /// Passes this object as the InAppPurchasesCallBacks receiver; PurchaseSuccessful has a
    /// dedicated branch for this subscription SKU.
    /// </summary>
    public void purchaseSubscription () {
        SoundManager._instance.buttonSound (1);
        InAppPurchases.PurchaseItem (GameConstants._subSciptionOffer, this); //subscription       
    }
    public void purchaseMegaOffer () {
        SoundManager._instance.buttonSound (1);
        InAppPurchases.PurchaseItem (GameConstants.megaPurchase, this);
    }

    /// <summary>
    /// Reads each boost total through the getter of its SET_GET property.
    /// </summary>
    public void ShowBoostValues () {
        customerBoostCounter.text = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY.ToString ();
        stoveBoostCounter.text = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN.ToString ();
        instantBoostCounter.text = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK.ToString ();
        doubleCoinsBoostCounter.text = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS.ToString ();
    }

    /// <summary>
    /// Every boost shows a fixed old price of 10. A priceFactor below 1 shows the discount line,
    /// panel and timer. For the first two boosts, the new price is the remote price times the
    /// factor, truncated by the int cast: for example, remote 10 × 0.75 = 7.5, shown as 7.
    /// </summary>
    public void ShowBoostprices () {
        Unburnt.oldHolder.text = 10 + "";
        if (levelManager._boostManager.boosts[0].priceFactor < 1) {
            Unburnt.CutLine.SetActive (true);
            Unburnt.newHolder.text = ((int) (RemoteValues.Instance.getRemoteValue ("StoveBoostPrice") * levelManager._boostManager.boosts[0].priceFactor)).ToString ();
            Unburnt._timer.StartTimer ("NoBurnBoost");
            Unburnt.NewPanel.SetActive (true);
        }
        InstantCook.oldHolder.text = 10 + "";
        if (levelManager._boostManager.boosts[1].priceFactor < 1) {
            InstantCook.CutLine.SetActive (true);
            InstantCook.newHolder.text = ((int) (RemoteValues.Instance.getRemoteValue ("StoveInstantBoostPrice") * levelManager._boostManager.boosts[1].priceFactor)).ToString ();
            InstantCook._timer.StartTimer ("InstantCookBoost");
            InstantCook.NewPanel.SetActive (true);
        }
        AngryCustomer.oldHolder.text = 10 + "";
        if (levelManager._boostManager.boosts[2].priceFactor < 1) {
            AngryCustomer.CutLine.SetActive (true);
            AngryCustomer._timer.StartTimer ("NoAngryCustomerBoost");
            AngryCustomer.NewPanel.SetActive (true);
        }
        DoubleCoins.oldHolder.text = 10 + "";
        if (levelManager._boostManager.boosts[3].priceFactor < 1) {
            DoubleCoins.CutLine.SetActive (true);
            DoubleCoins._timer.StartTimer ("DoubleCoinsBoost");
            DoubleCoins.NewPanel.SetActive (true);
        }
    }
    /// <summary>
    /// Each boost number from 1 to 4 costs 10 gems. Any other number leaves the price at 0, which
    /// passes the gem check and deducts nothing.
    /// </summary>
    public void BoostPurchase (GameObject boostItem) {
        SoundManager._instance.buttonSound (1);
        int totalNoOfGems = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
        int boostPrice = 0;
        switch (boostItem.GetComponent<Boosts> ().boostNumber) {
            case 1:
                boostPrice = 10;
                break;
            case 2:
                boostPrice = 10;
                break;
            case 3:
                boostPrice = 10;
                break;
            case 4:
                boostPrice = 10;
                break;
        }
        // Equal amounts pass, so 10 gems buys a 10-gem boost and leaves 0. When the player lacks
        // gems, tab 1 is opened instead.
        if (boostPrice <= totalNoOfGems) {
            ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME (boostPrice);
            switch (boostItem.GetComponent<Boosts> ().boostNumber) {
                case 1:
                    // Assigns 1 through the SET_GET property. The Converting entry records one
                    // boost gained and the gems spent as a negative number.
                    ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 1;
                    Dictionary<string, long> no_burn_boost = new Dictionary<string, long> ();
                    no_burn_boost.Add ("NoBurnBoost", 1);
                    no_burn_boost.Add ("gems", (-boostPrice));
                    GameOfWhales.Converting (no_burn_boost, "BoostsPurchase");

                    // The per-boost PlayerPrefs flag limits the profile update to the first
                    // purchase of that boost type; later buys skip it.
                    if (PlayerPrefs.GetInt (GameConstants.isBoostPurchaser + "NoBurnBoost", 0) == 0) {
                        PlayerPrefs.SetInt (GameConstants.isBoostPurchaser + "NoBurnBoost", 1);
                        Dictionary<string, object> profile = new Dictionary<string, object> ();
                        profile.Add (GameConstants.isBoostPurchaser + "NoBurnBoost", "Yes");
                        GameOfWhales.Profile (profile);
                    }
                    break;
                case 2:
                    ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 1;
                    Dictionary<string, long> instan_cook_boost = new Dictionary<string, long> ();
                    instan_cook_boost.Add ("InstantCookBoost", 1);
                    instan_cook_boost.Add ("gems", (-boostPrice));
                    GameOfWhales.Converting (instan_cook_boost, "BoostsPurchase");

                    if (PlayerPrefs.GetInt (GameConstants.isBoostPurchaser + "InstantCookBoost", 0) == 0) {
                        PlayerPrefs.SetInt (GameConstants.isBoostPurchaser + "InstantCookBoost", 1);
                        Dictionary<string, object> profile = new Dictionary<string, object> ();
                        profile.Add (GameConstants.isBoostPurchaser + "InstantCookBoost", "Yes");
                        GameOfWhales.Profile (profile);
                    }
                    break;
                case 3:
                    ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 1;
                    Dictionary<string, long> noAngryCustomer_boost = new Dictionary<string, long> ();
                    noAngryCustomer_boost.Add ("NoAngryCustomerBoost", 1);
                    noAngryCustomer_boost.Add ("gems", (-boostPrice));
                    GameOfWhales.Converting (noAngryCustomer_boost, "BoostsPurchase");

                    if (PlayerPrefs.GetInt (GameConstants.isBoostPurchaser + "NoAngryCustomerBoost", 0) == 0) {
                        PlayerPrefs.SetInt (GameConstants.isBoostPurchaser + "NoAngryCustomerBoost", 1);
                        Dictionary<string, object> profile = new Dictionary<string, object> ();
                        profile.Add (GameConstants.isBoostPurchaser + "NoAngryCustomerBoost", "Yes");
                        GameOfWhales.Profile (profile);
                    }
                    break;
                case 4:
                    ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 1;
                    Dictionary<string, long> double_coins_boost = new Dictionary<string, long> ();
                    double_coins_boost.Add ("DoubleCoinsBoost", 1);
                    double_coins_boost.Add ("gems", (-boostPrice));
                    GameOfWhales.Converting (double_coins_boost, "BoostsPurchase");

                    if (PlayerPrefs.GetInt (GameConstants.isBoostPurchaser + "DoubleCoinsBoost", 0) == 0) {
                        PlayerPrefs.SetInt (GameConstants.isBoostPurchaser + "DoubleCoinsBoost", 1);
                        Dictionary<string, object> profile = new Dictionary<string, object> ();
                        profile.Add (GameConstants.isBoostPurchaser + "DoubleCoinsBoost", "Yes");
                        GameOfWhales.Profile (profile);
                    }
                    break;
            }
            // After a successful buy, gems and counters are redrawn, and every boost in the
            // level's manager re-reads its count through SetBoostValues.
            levelManager.showGems ();
            ShowBoostValues ();
            if (levelManager != null) {
                for (int i = 0; i < levelManager._boostManager.boosts.Length; i++) {
                    levelManager._boostManager.boosts[i].SetBoostValues ();
                }
            }
        } else {
            clickOnEnableMode (1);
        }
    }
    /// <summary>
    /// Only pack 1 acts: it requests a rewarded video from the first SDKManager in the scene, shows
    /// a toast and sets IsBuyCoins. Other values only play the click sound. An SDKManager must
    /// exist in the scene.
    /// </summary>
    public void clickOnBuyCoinsPacks (int i) {
        SoundManager._instance.buttonSound (1);
        if (i == 1) {
            (FindObjectOfType (typeof (SDKManager)) as SDKManager).AdShowRequest_Unity (SDKManager.AdType.Rewarded_Video,
                10, "");

            (FindObjectOfType (typeof (SDKManager)) as SDKManager).showToast("观看视频获取500金币");
            IsBuyCoins = true;
        }
    }
    /// <summary>
    /// Same path as clickOnBuyCoinsPacks, but it sets IsBuyGems.
    /// </summary>
    public void clickOnBuyGemsPacks (int i) {
        SoundManager._instance.buttonSound (1);
        if (i == 1) {
            (FindObjectOfType (typeof (SDKManager)) as SDKManager).AdShowRequest_Unity (SDKManager.AdType.Rewarded_Video,
                10, "");

            (FindObjectOfType (typeof (SDKManager)) as SDKManager).showToast("观看视频获取50宝石");
            IsBuyGems = true;
        }
    }
    /// <summary>
    /// The outcome is handled by the remove-ads branch of PurchaseSuccessful.
    /// </summary>
    public void clickOnRemoveAdsButton () {
        SoundManager._instance.buttonSound (1);
        InAppPurchases.PurchaseItem (GameConstants.removeAds, this);
    }
    /// <summary>
    /// Packs 1 to 3 share one path; other numbers only play the click sound.
    /// </summary>
    public void clickOnPacks (int packNumber) {
        SoundManager._instance.buttonSound (1);
        switch (packNumber) {
            case 1:
            case 2:
            case 3:
                (FindObjectOfType(typeof(SDKManager)) as SDKManager).AdShowRequest_Unity(SDKManager.AdType.Rewarded_Video, 
                    10, "");
                (FindObjectOfType (typeof (SDKManager)) as SDKManager).showToast("观看视频获取1组提升道具");
                IsBuyPacks = true;
                // IsBuyPacks is already set before this check, so the video request stands even
                // when there is no offer pack to close.
                if (OfferPackManager.Instance == null)
                    return;
                OfferPackManager.Instance.closeOfferPack ();
                break;
        }
    }

    /// <summary>
    /// Tags the request with ShopCheck so that RewardedVideoComplete grants coins only for videos
    /// started from this button.
    /// </summary>
    public void clickOnGetFreeCoins () {
        GameConstants.checkForWatchVideo = "ShopCheck";
        SoundManager._instance.buttonSound (1);
        (FindObjectOfType (typeof (SDKManager)) as SDKManager).AdShowRequest_Unity (SDKManager.AdType.Rewarded_Video, 10, "");
        Debug.Log ("Reward Given after watch Video");
    }
    /// <summary>
    /// When the tag matches, this grants 100 coins and logs them against one rewarded video,
    /// recorded as -1.
    /// </summary>
    public void RewardedVideoComplete () {
        Debug.Log ("rewardOnRewardedVideo reward Given ");
        if (GameConstants.checkForWatchVideo == "ShopCheck") {

            ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 100;
            levelManager.showCoins ();
            SoundManager._instance.coinsAddSound (1);

            Dictionary<string, long> coins = new Dictionary<string, long>();
            coins.Add("coins", 100);
            coins.Add("RewardedVideo", -1);
            GameOfWhales.Converting(coins, "shop");
        }
    }
    /// <summary>
    /// Hands the amount to the coin SET_GET setter, then refreshes levelManager's display if it is
    /// set and gameManager's otherwise; one of the two must be assigned.
    /// </summary>
    public void addCoins (int coins) {
        ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = coins;
        if (levelManager != null)
            levelManager.showCoins ();
        else
            gameManager.showCoins ();
    }
    /// <summary>
    /// Same flow as addCoins, and it also plays the coin sound.
    /// </summary>
    public void addGems (int gems) {
        ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = gems;
        SoundManager._instance.coinsAddSound (1);
        if (levelManager != null)
            levelManager.showGems ();
        else
            gameManager.showGems ();
    }
    /// <summary>
    /// Scans every SKU; if several share the ID, the last one wins, and if none matches, currenSku
    /// keeps its previous value.
    /// </summary>
    public void propagateInApps (string sku) {
        foreach (SKU skus in InAppPurchases.instance.SKUS) {
            if (skus.ID == sku) {
                currenSku = skus;
            }
        }
    }

    /// <summary>
    /// Remove-ads, subscription and the mega offer each end in their own early return. Every other
    /// SKU is treated as a coin, gem or boost pack described by its SKU entry.
    /// </summary>
    public void PurchaseSuccessful (string sku) {

        // This branch only logs the conversion; it changes no PlayerPrefs and no button state.
        if (sku.Equals (GameConstants.removeAds)) {
            Dictionary<string, long> remove_Ad = new Dictionary<string, long>();
            remove_Ad.Add("no_ads", 1);
            remove_Ad.Add(sku, -1);
            GameOfWhales.Converting(remove_Ad, "shop");
            return;
        }
        if (sku.Equals (GameConstants._subSciptionOffer)) { //subscription 
            GameSubscriptionHandler.instance.GiveSubscriptionReward ();

            Dictionary<string, long> subscription = new Dictionary<string, long>();
            subscription.Add("subscription", 1);
            subscription.Add(sku, -1);
            GameOfWhales.Converting(subscription, "shop");
            return;
        }
        // Gives 10 of each of the four boosts and 10000 coins, then shows the congratulation
        // dialogue.
        if (sku.Equals (GameConstants.megaPurchase)) {
            ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 10;
            ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 10;
            ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 10;
            ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 10;
            addCoins (10000);
            GameSubscriptionHandler.instance.clickOnCongratulationDialogue ();
            Dictionary<string, long> mega_offer = new Dictionary<string, long>();
            mega_offer.Add("mega_offer", 1);
            mega_offer.Add(sku, -1);
            GameOfWhales.Converting(mega_offer, "shop");
            return;
        }

        // Strips a fixed product-ID prefix so the first-purchase key holds only the short pack
        // name; an ID without that prefix is used whole.
        string str = sku;
        str = str.Replace ("com.galsatec.cooking.day.restaurant.", "");
        // As with boosts, the profile update goes out only on the first purchase of each pack.
        if (PlayerPrefs.GetInt (GameConstants.isInappPurchaser + str, 0) == 0) {
            PlayerPrefs.SetInt (GameConstants.isInappPurchaser + str, 1);
            Dictionary<string, object> profile = new Dictionary<string, object> ();
            profile.Add (GameConstants.isInappPurchaser + str, "Yes");
            GameOfWhales.Profile (profile);
        }

        // This must run first so that currenSku refers to this SKU. Every grant below is the base
        // amount times countFactor, cast to int: for example, 500 coins with factor 2 gives 1000.
        propagateInApps (sku);
        addCoins ((int) (currenSku.Coins * currenSku.countFactor));
        addGems ((int) (currenSku.Gems * currenSku.countFactor));
        // All four boosts receive the same BoostCount × countFactor, so a pack without boosts
        // assigns 0 to each.
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = (int) (currenSku.BoostCount * currenSku.countFactor);
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = (int) (currenSku.BoostCount * currenSku.countFactor);
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = (int) (currenSku.BoostCount * currenSku.countFactor);
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = (int) (currenSku.BoostCount * currenSku.countFactor);

        SoundManager._instance.coinsAddSound (1);

        // A conversion is logged only for the reward kinds this SKU contains.
        if (currenSku.Coins > 0) {
            Dictionary<string, long> coins = new Dictionary<string, long>();
            coins.Add("coins", (int) (currenSku.Coins * currenSku.countFactor));
            coins.Add(sku, -1);
            GameOfWhales.Converting(coins, "shop");
        }
        if (currenSku.Gems > 0) {
            Dictionary<string, long> gems = new Dictionary<string, long>();
            gems.Add("gems", (int) (currenSku.Gems * currenSku.countFactor));
            gems.Add(sku, -1);
            GameOfWhales.Converting(gems, "shop");
        }
        // Only packs that contain boosts close the open offer pack, through whichever managers are
        // assigned.
        if (currenSku.BoostCount > 0) {
            closeOfferPack ();
            Dictionary<string, long> boosts = new Dictionary<string, long>();
            boosts.Add("no_burn", (int) (currenSku.BoostCount * currenSku.countFactor));
            boosts.Add("no_angry_customer", (int) (currenSku.BoostCount * currenSku.countFactor));
            boosts.Add("double_coins", (int) (currenSku.BoostCount * currenSku.countFactor));
            boosts.Add("instant_cook", (int) (currenSku.BoostCount * currenSku.countFactor));
            boosts.Add(sku, -1);
            GameOfWhales.Converting(boosts, "shop");
        }
    }

    /// <summary>
    /// Resumes play, then pops the dialog up to 1.2 scale and back to 1, each step taking 0.2 s,
    /// before deactivating it. The parent is hidden too unless the game is completed, which
    /// requires gameManager to be set.
    /// </summary>
    public void clickOnCloseButtonOfWhyAds (GameObject dialogue) {
        SoundManager._instance.buttonSound (1);
        SoundManager._instance.popDownSound (1);
        // The time scale is restored first because DOTween tweens run on scaled time by default
        // and would not move at a time scale of 0.
        Time.timeScale = 1;
        DOTween.PlayAll ();
        dialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete ((delegate () {
            dialogue.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f).OnComplete ((delegate () {
                if (!gameManager.isGameCompleted) {
                    dialogue.transform.parent.gameObject.SetActive (false);
                }
                dialogue.SetActive (false);
            }));
        }));
    }

    /// <summary>
    /// Required by InAppPurchasesCallBacks; a failed purchase changes no state here.
    /// </summary>
    public void PurchaseFailed (string sku) {
    }

    /// <summary>
    /// Either manager may be null; each one that is assigned closes its own offer pack.
    /// </summary>
    private void closeOfferPack () {
        if (gameManager != null)
            gameManager.closeOfferPack ();
        if (levelManager != null)
            levelManager.closeOfferPack ();
    }

    /// <summary>
    /// Four fixed product names map to boost indices 0 to 3 and set that boost's priceFactor, which
    /// requires levelManager. Any other product is treated as a SKU ID and sets countFactor on
    /// every SKU with that ID; an ID matching no SKU is ignored.
    /// </summary>
    private void SettingInappOffers (SpecialOffer offer) {
        if (offer.product == "NoBurnBoost") {
            levelManager._boostManager.boosts[0].priceFactor = offer.priceFactor;
        } else if (offer.product == "InstantCookBoost") {
            levelManager._boostManager.boosts[1].priceFactor = offer.priceFactor;
        } else if (offer.product == "NoAngryCustomerBoost") {
            levelManager._boostManager.boosts[2].priceFactor = offer.priceFactor;
        } else if (offer.product == "DoubleCoinsBoost") {
            levelManager._boostManager.boosts[3].priceFactor = offer.priceFactor;
        } else {
            foreach (SKU skus in InAppPurchases.instance.SKUS) {
                if (skus.ID == offer.product) {
                    skus.countFactor = offer.countFactor;
                }
            }
        }
    }
    #endregion
}

/// <summary>
/// Shop always writes oldHolder, and it uses the strike-through line, new label, panel and timer
/// only when an offer applies.
/// </summary>
[System.Serializable]
public class SimplePackTextHolder {
    public Text newHolder;
    public Text oldHolder;
    public GameObject CutLine;
    public GameObject NewPanel;
    public TimerOnGOW _timer;
}

/// <summary>
/// Offer-pack version of SimplePackTextHolder, with separate old and new labels for coins and gems.
/// </summary>
[System.Serializable]
public class OfferPackTextHolder {
    public Text OldOfferCoins;
    public Text NewOfferCoins;
    public Text OldOfferGems;
    public Text NewOfferGems;
    public Text[] OldOfferBoosts;
    public Text[] NewOfferBoosts;
    public GameObject CutLine;
    public GameObject NewPanel;
    public TimerOnGOW _timer;
}
