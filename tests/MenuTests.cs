/*
 * Drives the main menu and its dialogs with Play.Run scripts of taps, waits and "show" dumps, then
 * checks the save through ItemsEconomy.instance figures, PlayerPrefs keys and which objects
 * GameObject.Find still sees. The Jobs tests follow one player task each from the main menu; the
 * Rules tests check limits, refusals and what outlives a run. Restart reopens the game on the same
 * persistent data path, so anything asserted after it must have been written to the save. Tests
 * that read a figure before and after a step keep the earlier value in a local, because the
 * Economy properties are read live.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The menus, played from the example's scenes, then the rules they rest on.</summary>
public class MenuTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so Play.Begin runs before each one and the first
    /// assertion can already expect the "Main Menu" scene without loading anything.
    /// </summary>
    public MenuTests() { Play.Begin(); }

    /// <summary>
    /// These properties are evaluated again on every access, so each read returns the current
    /// total, not the total at the start of the test.
    /// </summary>
    static ItemsEconomy Economy => ItemsEconomy.instance;
    static int Coins => Economy.SET_GET_TOTAL_COINS_OF_GAME;
    static int Gems => Economy.SET_GET_TOTAL_GEMS_OF_GAME;
    static int Energy => Economy.SET_GET_TOTAL_ENERGY_OF_GAME;
    /// <summary>
    /// A fresh array is built on each read in the order no burn, instant cook, no angry customer,
    /// double coins; Assert.Equal compares it with an expected array item by item.
    /// </summary>
    static int[] Boosts => new[] { Economy.SET_GET_TOTAL_BOOST_NO_BURN, Economy.SET_GET_TOTAL_BOOST_INSTANT_COOK,
        Economy.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY, Economy.SET_GET_TOTAL_BOOST_DOUBLE_COINS };
    /// <summary>
    /// GameObject.Find returns only active objects, so false means the object is either missing or
    /// inactive.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name) != null;
    static string Scene => SceneManager.GetActiveScene().name;
    /// <summary>
    /// First throws if no active Level on the map has that number, so callers must be on the map
    /// scene.
    /// </summary>
    static Level MapLevel(int number) => UnityEngine.Object.FindObjectsOfType<Level>().First(l => l.levelNumber == number);

    /// <summary>Quits and opens the game again on the same save.</summary>
    static void Restart() { Game.Begin(Application.persistentDataPath); }

    /// <summary>
    /// The coin setter is given 1000 minus the current total. The upgrade test then expects 400
    /// coins left, which fits a total of 1000 before a first cake tier that costs 600.
    /// </summary>
    static void BuyCakeUpgrade()
    {
        Economy.SET_GET_TOTAL_COINS_OF_GAME = 1000 - Coins;
        Play.Run("tap Play", "wait 1", "tap Upgrades", "wait 1", "tap CakeCoins", "wait 1", "tap UpgradeOk", "wait 1");
    }

    // Jobs

    [Fact]
    public void SplashLeadsToTheMainMenuShowingTheFigures()
    {
        Assert.Equal("Main Menu", Scene);
        // "show" returns the shown labels as "Name: text" lines, and the checks below search that
        // text.
        string shown = Play.Run("show");
        Assert.Contains("Coins: " + Coins, shown);
        Assert.Contains("Gems: " + Gems, shown);
        Assert.Contains("Energy: " + Energy, shown);
        shown = Play.Run("tap Settings", "wait 1", "show");
        Assert.Contains("SoundOn: Sound on", shown);
        Assert.Contains("MusicOn: Music on", shown);
        Assert.True(SoundManager._instance.musicAudioSource.isPlaying);
    }

    [Fact]
    public void SettingsToggleSoundAndMusicChangeLanguageShowPrivacyAndQuit()
    {
        Play.Run("tap Settings", "wait 1", "tap Sound", "tap Music");
        // The default of 1 means an unset key would read as on, so reading 0 proves that the taps
        // wrote the setting.
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.soundStatus, 1));
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.musicStatus, 1));
        Assert.False(SoundManager._instance.musicAudioSource.isPlaying);
        Assert.Contains("SoundOff: Sound off", Play.Run("show"));

        Assert.Contains("PlayLabel: Jouer", Play.Run("tap Language", "wait 1", "tap French", "show"));
        Play.Run("tap Privacy");
        Assert.True(Shown("Consent"));
        Play.Run("tap PrivacyClose", "tap Settings", "wait 1");
        // Tapping Settings a second time closes the panel, so its Sound button is no longer found.
        Assert.False(Shown("Sound"));

        Play.Run("tap Quit", "wait 1", "tap QuitYes");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void LevelMapLocksByKeysOpensTheTargetScreenAndPlaysTheLevel()
    {
        PlayerPrefs.SetInt(GameConstants.keyValue, 0);
        // With zero keys the bonus level is refused: the why-locked dialog opens in place of the
        // target screen and shows 0 of the 1 key needed.
        Play.Run("tap Play", "wait 1", "tap Level2", "tap BonusLevel", "wait 1");
        Assert.False(Shown("Target"));
        Assert.True(Shown("WhyLocked"));
        Assert.Contains("KeysNeeded: 0/1", Play.Run("show"));
        PlayerPrefs.SetInt(GameConstants.levelNumber + "2", 1);
        PlayerPrefs.SetInt(GameConstants.levelNumber + "10", 1);
        // This value lights the stars of level 1; 1 leaves only the first star image enabled, as
        // checked below.
        PlayerPrefs.SetInt(GameConstants.levelNumber + GameConstants.subLevels + "1", 1);
        PlayerPrefs.SetInt(GameConstants.keyValue, 1);
        Play.Run("tap WhyLockedClose", "tap Home", "tap Play", "wait 1", "tap BonusLevel", "wait 1");
        Assert.True(Shown("Objective1"));
        // Opening the bonus level sets this flag and opening a normal level clears it, as the next
        // two assertions show.
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.bunusLevelCheck));
        Assert.Contains("TargetLevel: 10", Play.Run("tap ObjectiveClose1", "tap Level10", "wait 1", "show"));
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.bunusLevelCheck));
        Transform stars = MapLevel(1).starParent.transform;
        Assert.True(stars.GetChild(0).GetComponent<Image>().enabled);
        Assert.False(stars.GetChild(1).GetComponent<Image>().enabled);

        string shown = Play.Run("tap TargetClose", "tap Level1", "wait 1", "show");
        Assert.True(Shown("Target"));
        Assert.Equal(1, Economy.subLevelNumber);
        Assert.Contains("TargetLevel: 1", shown);
        Assert.Contains("TargetGoal: " + Economy.targetCoins, shown);
        Play.Run("tap TargetPlay", "wait 2");
        Assert.Equal("GamePlay", Scene);
        // The key with no level suffix holds the level being played.
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber));
    }

    [Fact]
    public void BoostBoughtOnTheTargetScreenTheFirstTryIsFree()
    {
        // Marking level 3 as reached makes the boosts on the target screen available.
        PlayerPrefs.SetInt(GameConstants.levelNumber + "3", 1);
        int gems = Gems;
        Play.Run("tap Play", "wait 1", "tap Level1", "wait 1", "tap Boost1", "wait 1");
        Assert.True(Shown("BoostFree"));
        // On the first try the tutorial hand sits exactly on the free-boost button.
        Assert.Equal(GameObject.Find("BoostFree").transform.position, Tutorial.instance.hand.transform.position);
        Play.Run("tap BoostFree", "wait 1");
        Assert.Equal(gems, Gems);
        // The free boost is switched on for the level directly, so gems stay the same and the
        // no-burn stock stays at 0.
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.autoOfStoves));
        Assert.Equal(0, Economy.SET_GET_TOTAL_BOOST_NO_BURN);
        Assert.True(Shown("Target"));
        Assert.True(UnityEngine.Object.FindObjectOfType<StoveBoost>().transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void UpgradeBoughtWithCoinsRaisesThePriceAndOffersTheNextTier()
    {
        int cake = Economy.PRICE_OF_CAKE;
        BuyCakeUpgrade();
        Assert.Equal(400, Coins);
        // Each cake tier raises the cake's price by 2, so two tiers give the base price plus 4.
        // After the second tier the upgrade counts as complete.
        Assert.Equal(cake + 2, Economy.PRICE_OF_CAKE);
        Assert.Contains("coinsInfoText: 900", Play.Run("show"));
        // Setting 500 coins here is enough for the second tier, which the coins info text lists at
        // 900.
        Economy.SET_GET_TOTAL_COINS_OF_GAME = 500;
        Play.Run("tap CakeCoins", "wait 1", "tap UpgradeOk", "wait 1");
        Assert.Equal(cake + 4, Economy.PRICE_OF_CAKE);
        Assert.True(UnityEngine.Object.FindObjectOfType<CakeCoinsUpgrade>().isUpgradedComplete);
    }

    [Fact]
    public void ShopSellsBoostsForGemsCoinsAndGemsForVideosAndInAppsStayUnpaid()
    {
        Play.Run("tap Shop", "wait 1", "tap BoostsTab", "tap BuyBoost1");
        // A single no-burn boost uses up all the gems the save starts with; it goes into stock, so
        // the count is 1 and the shop label shows it.
        Assert.Equal(0, Gems);
        Assert.Equal(1, Economy.SET_GET_TOTAL_BOOST_NO_BURN);
        Assert.Contains("NoBurnCount: 1", Play.Run("show"));

        Play.Run("tap CoinsTab", "tap CoinsVideo", "wait 1", "tap GemsTab", "tap GemsVideo", "wait 1");
        // These are absolute totals: the coins video brings coins to 500, and the gems video
        // brings gems from the 0 left above to 50.
        Assert.Equal(500, Coins);
        Assert.Equal(50, Gems);

        Play.Run("tap PacksTab", "tap MegaOffer", "wait 1", "tap RemoveAds", "wait 1", "tap ShopSubscribe", "wait 1");
        // The pack, remove-ads and subscribe buttons change no coins, boosts or ad flag, because
        // no purchase is completed here.
        Assert.Equal(500, Coins);
        Assert.Equal(new[] { 1, 0, 0, 0 }, Boosts);
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.isRemoveAds));
    }

    [Fact]
    public void DailyTaskDoneThenItsRewardCollected()
    {
        // Buying the cake upgrade completes the first daily task, which is why its progress reads
        // 1 / 1.
        BuyCakeUpgrade();
        int gems = Gems;
        Play.Run("tap Home", "tap Achievements", "wait 1");
        Assert.Contains("Task1Progress: 1 / 1", Play.Run("show"));
        Play.Run("tap Collect1", "wait 2");
        Assert.Equal(gems + 10, Gems);
        Assert.Contains("Gems: " + Gems, Play.Run("show"));
        Assert.False(Shown("Collect1"));
        // This key records that the reward was collected, so the Collect button stays hidden.
        Assert.Equal(1, PlayerPrefs.GetInt("UpgradeItems0" + GameConstants.CollectedReward));
    }

    [Fact]
    public void DailySpinWheelOpensByItselfAndGrantsItsReward()
    {
        // On a fresh save the daily spin dialog opens with the main menu without any tap.
        Assert.True(Shown("DailySpinDialog"));
        int before = Coins + Gems + Boosts.Sum();
        // The wait of 11 s lets the wheel stop. Whatever the prize is, the sum of coins, gems and
        // boosts rises.
        Play.Run("tap Spin", "wait 11", "tap SpinCollect", "wait 2");
        Assert.True(Coins + Gems + Boosts.Sum() > before);
        Assert.False(Shown("DailySpinDialog"));
    }

    [Fact]
    public void SubscriptionRewardStaysBehindTheSubscriptionCheck()
    {
        int coins = Coins;
        Play.Run("tap VIP", "wait 1", "tap Subscribe", "wait 1");
        Assert.Equal(coins, Coins);
        Assert.Equal(new[] { 0, 0, 0, 0 }, Boosts);
        // Engine.Tap returns false when no Claim button can be tapped, so without an owned
        // subscription no reward can be claimed.
        Assert.False(Engine.Tap("Claim"));
        Assert.True(Shown("VIP"));
    }

    [Fact]
    public void WorldOpensWithKeysAndItsLevelLoadsItsKitchen()
    {
        int gems = Gems;
        PlayerPrefs.SetInt(GameConstants.levelNumber + "20", 1);
        PlayerPrefs.SetInt(GameConstants.keyValue, 0);
        Play.Run("tap Play", "wait 1");
        // With only level 20 marked, the world button stays hidden; marking level 21 makes it
        // appear.
        Assert.False(Shown("World1"));                      // shown once level 20 is won
        PlayerPrefs.SetInt(GameConstants.levelNumber + "21", 1);
        Play.Run("tap Home", "tap Play", "wait 1", "tap World1", "wait 1");
        Assert.Contains("KeysNeeded: 0/1", Play.Run("show"));

        PlayerPrefs.SetInt(GameConstants.keyValue, 1);
        Play.Run("tap WhyLockedClose", "tap Home", "tap Play", "wait 1", "tap World1", "wait 6");
        Assert.True(Shown("Map1"));
        Assert.False(Shown("Map0"));
        // Entering the world for the first time adds 5 gems.
        Assert.Equal(gems + 5, Gems);                       // the new world's gems
        Play.Run("tap Level21", "wait 1", "tap TargetPlay", "wait 2");
        // A level of world 1 sets the gameplay number to 1 and loads the "GamePlay" scene.
        Assert.Equal(1, Economy.gpNumber);
        Assert.Equal("GamePlay", Scene);

        PlayerPrefs.SetInt(GameConstants.levelNumber + "22", 1);   // on world 0's map, World1 glows once 22 is reached
        Restart();
        Play.Run("tap Play", "wait 1", "tap World0", "wait 6");
        // The third child of the World1 button carries the animator that makes it glow.
        Assert.True(GameObject.Find("World1").transform.GetChild(2).GetComponent<Animator>().enabled);
    }

    [Fact]
    public void AchievementsAndStatisticsAreKept_TheStatsDialogueOpensAndCloses()
    {
        BuyCakeUpgrade();
        // The cake upgrade fills achievement 2 and sets its status to 2. saveData writes it,
        // together with the edited statistics, so the restart below can read them back.
        Assert.Equal(2, achievementManager.instance.data.achievements[2].status);
        achievementManager.instance.data.statistics.levels_tried = 3;
        achievementManager.instance.saveData();

        Restart();
        Assert.Equal(2, achievementManager.instance.data.achievements[2].status);
        Assert.Equal(1f, achievementManager.instance.data.achievements[2].bar_filling);
        Assert.Equal(3, achievementManager.instance.data.statistics.levels_tried);
        Play.Run("tap Profile", "wait 1");
        Assert.True(Shown("Stats"));
        Play.Run("tap Achievements", "wait 1");
        Assert.True(Shown("DailyTasks"));
        // Opening Achievements from the stats screen closes Stats.
        Assert.False(Shown("Stats"));
    }

    [Fact]
    public void SpecialOffersChangePricesAndTheOfferPackGivesBoosts()
    {
        // Each offer ends an hour from now, counted in Unix milliseconds. The first halves the
        // no-burn boost's price and the second doubles the 500-coin pack, so the shop shows new
        // figures.
        long end = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeMilliseconds();
        GameOfWhales.DeliverOffer(new SpecialOffer { id = "1", product = "NoBurnBoost", priceFactor = 0.5f, finishedTime = end });
        GameOfWhales.DeliverOffer(new SpecialOffer { id = "2", product = GameConstants.coinPackOf500, countFactor = 2, finishedTime = end });
        Assert.True(Shown("SaleBadge"));
        Assert.Contains("NewPrice: 1000", Play.Run("tap Shop", "wait 1", "show"));
        Assert.Contains("NewPrice: 12", Play.Run("tap BoostsTab", "show"));

        Play.Run("tap ShopClose", "wait 1", "tap Offer1", "wait 1");
        Assert.True(Shown("OfferPack1"));
        Play.Run("tap OfferBuy1", "wait 1");
        // The offer pack gives exactly one of each of the four boosts and then closes.
        Assert.Equal(new[] { 1, 1, 1, 1 }, Boosts);
        Assert.False(Shown("OfferPack1"));
    }

    [Fact]
    public void EnergyEmptyStopsPlayRefillsOverTimeAndIsBoughtWithGems()
    {
        // All the energy is taken away, so tapping a level shows the low-energy dialog and not the
        // target screen.
        Economy.SUBTRACT_TOTAL_ENERGY_OF_GAME(Energy);
        Play.Run("tap Play", "wait 1", "tap Level1", "wait 1");
        Assert.True(Shown("EnergyLow"));
        Assert.False(Shown("Target"));

        Engine.Pause(true);
        // The energy save time is written between the pause and the resume, so the refill is
        // counted on resume as if 25 minutes had passed in the background. Starting from 0, that
        // brings the energy to 2.
        PlayerPrefs.SetString("EnergySavedTime", DateTime.Now.AddMinutes(-25).ToBinary().ToString());
        Engine.Pause(false);
        Assert.Equal(2, Energy);

        int gems = Gems;
        Play.Run("tap Refill", "wait 1", "tap BuyEnergyGems", "wait 1");
        // A gem refill costs 10 gems and fills the energy to 5.
        Assert.Equal(5, Energy);
        Assert.Equal(gems - 10, Gems);
        Assert.Contains("Energy: 5", Play.Run("show"));
    }

    [Fact]
    public void RewardedVideosGiveFreeCoinsAndFreeGems()
    {
        int coins = Coins, gems = Gems;
        Play.Run("tap FreeCoins", "wait 1");
        Assert.Equal(coins + 10, Coins);
        Play.Run("tap Play", "wait 1", "tap FreeGems", "wait 1");
        // The gem reward is read from the remote values, so the expected total follows whatever
        // amount is configured there.
        Assert.Equal(gems + RemoteValues.Instance.getRemoteValue("GemOnRewardedVideo"), Gems);
        Assert.Contains("Gems: " + Gems, Play.Run("show"));
        Assert.True(Gems > gems);
        Assert.False(Shown("FreeGems"));
        Play.Run("tap Shop", "wait 1", "tap ShopFreeCoins", "wait 1");
        // The shop's free-coins video adds 100 on top of the 10 from the main menu's video.
        Assert.Equal(coins + 110, Coins);
    }

    // Rules

    [Fact]
    public void KeysCollectedOnTheMapAreCountedOnceAndAFullyStarredLevelHasNoJob()
    {
        PlayerPrefs.SetInt(GameConstants.keyValue, 0);
        PlayerPrefs.SetInt(GameConstants.levelNumber + "2", 1);
        // The key of level 2 is marked as collected. GET_KEYS counts it once, and counts it once
        // again after the restart.
        PlayerPrefs.SetInt(GameConstants.keyGot + "2", 1);
        // With 3 stars on level 1 there is nothing left to do there, so tapping it shows NoJob.
        PlayerPrefs.SetInt(GameConstants.levelNumber + GameConstants.subLevels + "1", 3);
        Play.Run("tap Play", "wait 2");
        Assert.Equal(1, Economy.GET_KEYS);
        Play.Run("tap Level1", "wait 1");
        Assert.True(Shown("NoJob"));

        Restart();
        Play.Run("tap Play", "wait 2");
        Assert.Equal(1, Economy.GET_KEYS);
    }

    [Fact]
    public void BoostAfterTheFreeTryCostsGemsSwitchesOffIntoStockAndNeedsItsLevel()
    {
        PlayerPrefs.SetInt(GameConstants.levelNumber + "3", 1);
        // This flag marks the free try as used, so BoostBuy charges gems and spends them all.
        PlayerPrefs.SetInt(GameConstants.noBurnBoostFirstUse, 1);
        Play.Run("tap Play", "wait 1", "tap Level1", "wait 1", "tap Boost1", "wait 1", "tap BoostBuy", "wait 1");
        Assert.Equal(0, Gems);
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.autoOfStoves));

        Play.Run("tap Boost1");
        // Tapping an active boost again switches it off and moves it into stock, so the stock
        // count becomes 1.
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.autoOfStoves));
        Assert.Equal(1, Economy.SET_GET_TOTAL_BOOST_NO_BURN);
        Play.Run("tap Boost2", "wait 1");
        Assert.Contains("BoostLockedText: Unlocks at Level 4", Play.Run("show"));
    }

    [Fact]
    public void WithoutEnoughGemsOrCoinsTheShopOpens()
    {
        // With no gems, buying a boost opens the gems page and adds no boost.
        Economy.SUBTRACT_TOTAL_GEMS_OF_GAME(Gems);
        Play.Run("tap Shop", "wait 1", "tap BoostsTab", "tap BuyBoost1");
        Assert.True(Shown("GemsPage"));
        Assert.Equal(0, Economy.SET_GET_TOTAL_BOOST_NO_BURN);

        Play.Run("tap ShopClose", "wait 1", "tap Play", "wait 1", "tap Upgrades", "wait 1", "tap CakeCoins", "wait 1");
        // With no coins added, the cake tier is 600 coins short. Confirming it opens the shop, and
        // the tier-1 key stays unset.
        Assert.Contains("CoinsShort: 600", Play.Run("show"));
        Play.Run("tap UpgradeOk", "wait 1");
        Assert.True(Shown("ShopDialog"));
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeCakeMaker + "1"));
    }

    [Fact]
    public void SettingsSpinAndOfferPacksFollowTheirTurnsAcrossRuns()
    {
        Play.Run("tap Offer1", "wait 1", "tap OfferClose1", "wait 1");
        // Closing the first offer pack shows the second in its place, and that choice survives the
        // restart below.
        Assert.True(Shown("Offer2"));
        Assert.False(Shown("Offer1"));
        Play.Run("tap SpinClose", "wait 1", "tap Settings", "wait 1", "tap Sound");

        Restart();
        // After a spin has been closed, the dialog does not open again on restart.
        Assert.False(Shown("DailySpinDialog"));
        MainMenuUI ui = UnityEngine.Object.FindObjectOfType<MainMenuUI>();
        // The stored settings choose the sprites on restart: index 1 is the sound-off image and
        // index 0 is the music-on image.
        Assert.Same(ui.soundImages[1], ui.sound.sprite);
        Assert.Same(ui.musicImages[0], ui.music.sprite);
        Assert.True(Shown("Offer2"));
        Assert.Contains("SoundOff: Sound off", Play.Run("tap Settings", "wait 1", "show"));
    }

    [Fact]
    public void OwnedSubscriptionShowsTheClaimButtonThatGivesItsReward()
    {
        // The flag makes the purchasing layer report the subscription as owned. The menu scene is
        // reloaded so that it reads the flag.
        UnityPurchasing.testSubscriptionOwned = true;
        SceneManager.LoadScene(1);
        Engine.Step(1f);
        int coins = Coins;
        Play.Run("tap Claim", "wait 1");
        Assert.Equal(coins + 1000, Coins);
        // One claim gives 1000 coins and 2 of each boost.
        Assert.Equal(new[] { 2, 2, 2, 2 }, Boosts);
        Assert.True(Shown("Congrats"));

        // A day spent in the background, where no frame runs, counts: the claim is back when it ends.
        long now = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        // The time is in milliseconds since DateTime's year-one epoch, not Unix time. Moving it
        // back 24 × 3600 × 1000 ms makes the claim due again after the next few frames.
        PlayerPrefs.SetString(GameConstants.subscriptionInMiliSecondsToStore, (now - 24 * 3600 * 1000).ToString());
        Play.Run("wait 4");
        Assert.True(Shown("Claim"));
    }
}
