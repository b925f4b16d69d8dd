/// <summary>
/// Keys, ids and fixed numbers shared by every script: PlayerPrefs keys (some are key parts that
/// callers join with a level number or a tier), customer animation states, tutorial levels and
/// in-app product ids.
/// </summary>
public static class GameConstants
{
    #region Economy totals
    /// <summary>
    /// ItemsEconomy reads and adds to this total through SET_GET_TOTAL_COINS_OF_GAME. Its Awake
    /// checks only this key to tell a new save, and writes the starting coins, gems and energy just
    /// when it is missing.
    /// </summary>
    public const string totalCoins = "TotalCoins";
    public const string totalGems = "TotalGems";
    /// <summary>
    /// Seeded with ItemsEconomy.startEnergy on a new save and spent through
    /// SUBTRACT_TOTAL_ENERGY_OF_GAME.
    /// </summary>
    public const string totalEnergy = "TotalEnergy";
    /// <summary>
    /// Not seeded on a new save, so the cupcake total starts at 0 from the read default.
    /// </summary>
    public const string totalCupcakes = "TotalCupcakes";
    /// <summary>
    /// Read by ItemsEconomy.GET_KEYS with a default of 0. The level map shows it as held over
    /// needed, e.g. 3/10 when three keys are held and ten are needed.
    /// </summary>
    public const string keyValue = "KeyValue";
    /// <summary>
    /// Each boost total from here down has its own SET_GET_TOTAL_BOOST_* and SUBTRACT_TOTAL_BOOST_*
    /// pair in ItemsEconomy. None is seeded, so every boost starts at 0.
    /// </summary>
    public const string totalNoBurnBoost = "TotalNoBurnBoost";
    public const string totalInstantCookBoost = "TotalInstantCookBoost";
    public const string totalNoAngryCustomerBoost = "TotalNoAngryCustomerBoost";
    public const string totalDoubleCoinsBoost = "TotalDoubleCoinsBoost";
    public const string totalAutoServeBoost = "TotalAutoServeBoost";
    /// <summary>Part of the keys of the persisted PRICE_OF_* and TIMER_OF_* values.</summary>
    public const string economyValue = "EconomyValue_";
    #endregion

    #region Levels
    /// <summary>Alone: the level last picked. Joined with a number: that level is reached.</summary>
    public const string levelNumber = "LevelNumber";
    /// <summary>Alone: the sub-level last picked. After levelNumber and before a level: its sub-level.</summary>
    public const string subLevels = "SubLevels";
    public const string keyGot = "KeyGot";
    public const string bunusLevelCheck = "BonusLevelCheck";
    public const string gemsForBunusLevelPlay = "GemsForBonusLevelPlay";
    public const string isLevelCompleted = "IsLevelCompleted";
    public const string shouldLevelScreenActive = "ShouldLevelScreenActive";
    /// <summary>
    /// LevelManager opens the replayed level when this holds 1, and sets it back to 0 a frame
    /// later, after the main menu has read it.
    /// </summary>
    public const string shouldTargetScreenOn = "ShouldTargetScreenOn";
    /// <summary>
    /// A key part: the trailing underscore keeps the parts apart once joined, as economyValue plus
    /// PriceOfCake gives EconomyValue_PriceOfCake.
    /// </summary>
    public const string unlockItemsStatus = "UnlockItemsStatus_";
    public const string unlockNewWorld = "UnlockNewWorld";
    public const string tutorialLevel1Status = "TutorialStatusOfLevel";
    /// <summary>The first level of each world (gpNumber 0 to 5) is its tutorial level.</summary>
    public static readonly int[] levelNumberForTutorial = { 1, 21, 41, 81, 121, 161 };
    #endregion

    #region Customer animation
    /// <summary>
    /// The five states below use 0 to 4 once each; a new state needs a number not yet taken.
    /// </summary>
    public const string customerState = "customerState";
    public const int normalAnimCustomer = 0;
    public const int moveAnimCustomer = 1;
    public const int hyAnimCustomer = 2;
    public const int smileAnimCustomer = 3;
    public const int angryAnimCustomer = 4;
    #endregion

    #region Boosts and power-ups
    public const string autoOfCustomer = "AutoOfCustomer";
    public const string autoOfStoves = "AutoOfStoves";
    public const string instantOfStoves = "InstantOfStoves";
    public const string doubleCoins = "DoubleCoins";
    public const string autoServeCustomers = "AutoServeCustomers";
    public const string isautoServeCustomersUnlocked = "IsAutoServeCustomersUnlocked";
    /// <summary>
    /// Together with noBurnBoostFirstUse at the end of the class, these make four first-use flags;
    /// auto-serve has none here.
    /// </summary>
    public const string noAngryCustomerBoostFirstUse = "NoAngryCustomerBoostFirstUse";
    public const string instantCookBoostFirstUse = "InstantCookBoostFirstUse";
    public const string doubleCoinsBoostFirstUse = "DoubleCoinsBoostFirstUse";
    /// <summary>
    /// These counters are keys separate from the TOTAL_* boost stocks, so changing one leaves the
    /// other as it is.
    /// </summary>
    public const string noAngryBoostCounter = "NoAngryBoostCounter";
    public const string noBurnBoostCounter = "NoBurnBoostCounter";
    public const string instantCookingBoostCounter = "InstantCookingBoostCounter";
    public const string doubleCoinsBoostCounter = "DoubleCoinsBoostCounter";
    public const string isBoostPurchaser = "IsBoostPurchaser_";
    #endregion

    #region Upgrade key parts
    /// <summary>
    /// Names here ending in an underscore are key parts, each joined with a suffix before use, as
    /// economyValue is.
    /// </summary>
    public const string coinsUpgraded = "CoinsUpgraded_";
    public const string upgradeCakeMaker = "UpgradeCakeMaker_";
    public const string upgradeSweetStrawberryMaking = "UpgradeSweetStrawberryMaking_";
    public const string sweetStrawberryUpdateCounter = "SweetStrawberryUpdateCounter";
    public const string upgradeStrawberryMakingCount = "UpgradeStrawberryMakingCount";
    public const string upgradeTemporaBrokely = "UpgradeTemporaBrokely_";
    public const string unlockTemporaRiceCookerStove = "UnlockTemporaRiceCookerStove_";
    public const string unlockTemporaMeatStoves = "UnlockTemporaMeatStoves_";
    public const string unlockTemporaPlate = "UnlockTemporaPlate_";
    public const string TemporaRiceUpgraded = "TemporaRiceUpgraded_";
    public const string TemporaMeatUpgraded = "TemporaMeatUpgraded_";
    public const string table1UpgradeCounts = "Table1UpgradeCounts";
    public const string table2UpgradeCounts = "Table2UpgradeCounts";
    public const string table3UpgradeCounts = "Table3UpgradeCounts";
    public const string table4UpgradeCounts = "Table4UpgradeCounts";
    #endregion

    #region Statistics counters
    public const string customerServingCounter = "CustomerServingCounter";
    public const string dishServingCounter = "DishServingCounter";
    /// <summary>
    /// A separate key from dishServingCounter, so this count can be kept or reset without touching
    /// that one; drinkServingCounterForAchive pairs with drinkServingCounter the same way.
    /// </summary>
    public const string dishServingCounterForAchive = "DishServingCounterForAchive";
    public const string drinkServingCounter = "DrinkServingCounter";
    public const string drinkServingCounterForAchive = "DrinkServingCounterForAchive";
    public const string wantMoreTimeCounter = "WantMoreTimeCounter";
    public const string wantMoreCustomersCounter = "WantMoreCustomersCounter";
    public const string dialogueCounter = "DialogueCounter";
    public const string adsCounterForLevelComplete = "AdsCounterForLevelComplete";
    public const string adsPopupShowGamePlay = "AdsPopupShowGamePlay";
    public const string achievementData = "AchievementData";
    #endregion

    #region Daily tasks, spin, subscription, settings
    /// <summary>
    /// What is saved is the key string, not the field name, so renaming one of these fields leaves
    /// saved data alone, while changing a value orphans it.
    /// </summary>
    public const string CollectedReward = "CollectedReward";
    public const string DaysPassedForDailyChallenges = "DaysPassedForDailyChallenges";
    public const string LastDateSaved = "LastDateSaved";
    public const string RandomTaskNoForDailyChallenges = "RandomTaskNoForDailyChallenges";
    public const string isDailySpinForFirstTime = "IsDailySpinForFirstTime";
    public const string dailySpinInMiliSecondsToStore = "DailySpinInMiliSecondsToStore";
    public const string subscriptionInMiliSecondsToStore = "SubscriptionInMiliSecondsToStore";
    public const string installDateDay = "InstallDateDay";
    public const string soundStatus = "SoundStatus";
    public const string musicStatus = "MusicStatus";
    public const string isLanguageSelected = "IsLanguageSelected";
    /// <summary>
    /// Set to 1 by InAppPurchases.ProcessPurchase when the removeAds product is bought.
    /// </summary>
    public const string isRemoveAds = "IsRemoveAds";
    public const string isInappPurchaser = "IsInappPurchaser_";
    #endregion

    #region In-app product ids
    /// <summary>
    /// InAppPurchases passes these product ids to Unity IAP as they are, so changing one makes it
    /// ask the store for a different product.
    /// </summary>
    public const string coinPackOf500 = "kitchen.coins.500";
    public const string gemsPackOf100 = "kitchen.gems.100";
    public const string offerPack1 = "kitchen.offer.pack1";
    /// <summary>
    /// The only one of the six product ids registered as non-consumable.
    /// </summary>
    public const string removeAds = "kitchen.remove.ads";
    public const string megaPurchase = "kitchen.mega.offer";
    /// <summary>
    /// Registered as a subscription; CheckIfSubscriptionExist looks up this id for a receipt.
    /// </summary>
    public const string _subSciptionOffer = "kitchen.subscription.weekly";
    #endregion

    /// <summary>Which screen asked for the rewarded video; its reward handler checks it.</summary>
    public static string checkForWatchVideo = "";

    /// <summary>Set once the no-burn boost has shown its first free try.</summary>
    public const string noBurnBoostFirstUse = "NoBurnBoostFirstUse";
}
