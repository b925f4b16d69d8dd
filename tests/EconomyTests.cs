/*
 * Checks the economy rules that the game keeps in ItemsEconomy, run with xUnit on the Engine
 * class: totals, level data, the stove upgrade, purchases and the coin task. xUnit makes a new
 * instance for each test, so the constructor resets the engine, points the save path at a fresh
 * temporary folder and adds an ItemsEconomy before each test body runs. Restart resets the engine
 * again on the same folder, so a test can check that totals written in one run are read back by a
 * new ItemsEconomy. Add and Upgrade build the objects a component needs, and Buyer records
 * purchase answers in the order they arrive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>Economy rules: totals, level data, upgrades, purchases, the coin task.</summary>
public class EconomyTests
{
    /// <summary>
    /// Records each callback as "paid sku" or "failed sku" in arrival order, so a test can assert
    /// the whole sequence of answers at once.
    /// </summary>
    class Buyer : MonoBehaviour, InAppPurchasesCallBacks
    {
        public List<string> answers = new List<string>();
        public void PurchaseSuccessful(string sku) { answers.Add("paid " + sku); }
        public void PurchaseFailed(string sku) { answers.Add("failed " + sku); }
    }

    /// <summary>
    /// A new GUID per test instance, so no two tests share saved values.
    /// </summary>
    readonly string save = Path.Combine(Path.GetTempPath(), "economy-tests", Guid.NewGuid().ToString("N"));
    readonly ItemsEconomy economy;

    public EconomyTests()
    {
        Engine.Reset();
        Application.persistentDataPath = save;
        economy = Add<ItemsEconomy>();
    }

    /// <summary>Ends the run and starts a new one on the same save.</summary>
    void Restart() { Engine.Reset(); Application.persistentDataPath = save; }

    /// <summary>
    /// No scene is being built, so AddComponent wakes the behaviour at once (Awake, then OnEnable)
    /// and it is ready when returned.
    /// </summary>
    static T Add<T>() where T : MonoBehaviour { return new GameObject(typeof(T).Name).AddComponent<T>(); }

    // Totals

    [Fact]
    public void AssigningATotalAddsTheAmountAndSubtractTakesAway()
    {
        // The setter adds to the total rather than replacing it: 30 + 20 - 15 leaves the total 35
        // above where it started.
        int start = economy.SET_GET_TOTAL_COINS_OF_GAME;
        economy.SET_GET_TOTAL_COINS_OF_GAME = 30;
        economy.SET_GET_TOTAL_COINS_OF_GAME = 20;
        economy.SUBTRACT_TOTAL_COINS_OF_GAME(15);
        Assert.Equal(start + 35, economy.SET_GET_TOTAL_COINS_OF_GAME);

        economy.SET_GET_TOTAL_GEMS_OF_GAME = 5;
        // The gems total is the value stored under GameConstants.totalGems.
        Assert.Equal(PlayerPrefs.GetInt(GameConstants.totalGems), economy.SET_GET_TOTAL_GEMS_OF_GAME);
        economy.SET_GET_TOTAL_BOOST_NO_BURN = 2;
        // Energy is read after the subtraction, whatever it started at, so the value after the
        // restart can be compared with it.
        economy.SUBTRACT_TOTAL_ENERGY_OF_GAME(1);
        int energy = economy.SET_GET_TOTAL_ENERGY_OF_GAME;

        // A new run on the same save: the new ItemsEconomy must load the coins, no-burn boosts and
        // energy left by the first.
        Restart();
        ItemsEconomy again = Add<ItemsEconomy>();
        Assert.Equal(start + 35, again.SET_GET_TOTAL_COINS_OF_GAME);
        Assert.Equal(2, again.SET_GET_TOTAL_BOOST_NO_BURN);
        Assert.Equal(energy, again.SET_GET_TOTAL_ENERGY_OF_GAME);
    }

    [Fact]
    public void UnlockingANewWorldGrantsTheGemsOnce()
    {
        int gems = economy.SET_GET_TOTAL_GEMS_OF_GAME;
        ActiveNewWorld world = Add<ActiveNewWorld>();
        // The second unlock must grant nothing, so gems rise by 5 only once.
        world.unlockWorld();
        world.unlockWorld();
        Assert.Equal(gems + 5, economy.SET_GET_TOTAL_GEMS_OF_GAME);
    }

    [Fact]
    public void CoinsEarnedAdvanceTheEarnCoinsTask()
    {
        DailyTaskManager tasks = new GameObject("tasks").AddComponent<DailyTaskManager>();
        // One default task, so the manager has a task list to advance.
        tasks._tasksList = new[] { new TaskPerDay() };
        economy.SET_GET_TOTAL_COINS_OF_GAME = 40;
        economy.SUBTRACT_TOTAL_COINS_OF_GAME(10);
        economy.SET_GET_TOTAL_COINS_OF_GAME = 5;
        // Only additions count toward the task: 40 + 5 = 45, and the subtraction of 10 does not
        // lower it. The key is the task type's name followed by the manager's day.
        Assert.Equal(45, PlayerPrefs.GetInt(TaskModel.TaskType.EarnCoins.ToString() + tasks._day));
    }

    // Level data

    [Fact]
    public void SubLevelsOfALevelLoadTheirTargetsAndOrders()
    {
        // Level 1, sub-level 1 gives subLevelNumber 0 and world 0, and its first order is the
        // single product "Patty+V-T".
        economy.initializeData(1, 1);
        Assert.Equal((1, 0, 0), (economy.levelNumber, economy.subLevelNumber, economy.gpNumber));
        Assert.True(economy.targetCoins > 0 && economy.totalCustomerOfLevel > 0);
        Assert.Equal(new List<string> { "Patty+V-T" }, economy.levelDataList[0]);

        // Sub-levels are zero-based: the third sub-level is index 2, and there the side target is
        // the count of angry customers.
        economy.initializeData(1, 3);
        Assert.Equal(2, economy.subLevelNumber);
        Assert.Equal(economy.customerAngryStatusNumber, economy.sideTarget);

        economy.initializeData(2, 1);
        Assert.True(economy.targetDishes > 0 && economy.targetTime > 0);
        Assert.Equal(1, economy.targetKeys);

        economy.initializeData(30, 1); // not listed: plays as level 22
        Assert.Equal((30, 1), (economy.levelNumber, economy.gpNumber));
        Assert.True(economy.targetThumbsUp > 0);
    }

    [Fact]
    public void EachWorldStartsWithItsTutorialLevelAndHasTwoLevels()
    {
        ProductsGame products = Add<ProductsGame>();
        // For each of the six worlds, the tutorial level and the level after it belong to that
        // world.
        for (int world = 0; world < 6; world++)
        {
            int tutorial = GameConstants.levelNumberForTutorial[world];
            foreach (int level in new[] { tutorial, tutorial + 1 })
            {
                economy.initializeData(level, 1);
                Assert.Equal(world, economy.gpNumber);
                Assert.NotEmpty(economy.levelDataList);
                // Every product id in every order must round-trip: splitting it into ingredients
                // and joining them with ProductsGame.separator gives the same id.
                foreach (List<string> order in economy.levelDataList)
                    foreach (string id in order)
                        Assert.Equal(id, string.Join(ProductsGame.separator.ToString(), products.getIngridientsList(id)));
            }
        }
    }

    // Upgrades

    static T Upgrade<T>() where T : UpgradeItems
    {
        // Builds everything an UpgradeItems reads: an image and button on its own object, the
        // price, finish-image and coins-text objects, three upgrade sprites, and a manager that
        // holds a LevelManager.
        T item = new GameObject(typeof(T).Name).AddComponent<T>();
        item.gameObject.AddComponent<Image>();
        item.gameObject.AddComponent<Button>();
        item.priceInfo = new GameObject("price");
        item.finishUpgradeImage = new GameObject("finish").AddComponent<Image>();
        item.coinsInfoText = new GameObject("coins").AddComponent<Text>();
        item.upgradeImages = new Sprite[3];
        item.upgradeItemsManager = Add<UpgradeItemsManager>();
        item.upgradeItemsManager.levelManager = Add<LevelManager>();
        // Gives the item a child transform.
        new GameObject("marker").transform.SetParent(item.transform);
        return item;
    }

    [Fact]
    public void StoveUpgradeTiersShortenCookingAndTakeTheOfferPrice()
    {
        TemporaRiceStoveUpgrade stove = Upgrade<TemporaRiceStoveUpgrade>();
        stove.updateStatusOfUpgrade();
        Assert.False(stove.isUnlocked);

        // Marking level 160 as reached unlocks the stove at tier 1, whose price is 2300.
        PlayerPrefs.SetInt(GameConstants.levelNumber + 160, 1);
        stove.updateStatusOfUpgrade();
        int cook = economy.TIMER_OF_COOKING_TEMPORA_RICE_STOVE, burn = economy.TIMER_OF_BURNIG_TEMPORA_RICE_STOVE;
        Assert.Equal((1, 2300), (stove.unlockedNumber, stove.newPrice));
        // The offer price scales the base price: 2300 × 0.5 = 1150.
        stove.priceFactor = 0.5f;
        Assert.Equal(1150, stove.newPrice);

        // The first upgrade cuts cooking time by 1 and adds 3 to burning time, then moves the
        // stove to tier 2.
        stove.upgradeClickedItem();
        Assert.Equal((cook - 1, burn + 3), (economy.TIMER_OF_COOKING_TEMPORA_RICE_STOVE, economy.TIMER_OF_BURNIG_TEMPORA_RICE_STOVE));
        Assert.Equal(2, stove.unlockedNumber);
        // The second upgrade completes the stove.
        stove.upgradeClickedItem();
        Assert.True(stove.isUpgradedComplete);
    }

    // Purchases

    [Fact]
    public void PurchasesAreAnsweredUnpaid()
    {
        InAppPurchases store = Add<InAppPurchases>();
        Buyer buyer = Add<Buyer>();
        InAppPurchases.PurchaseItem(GameConstants.coinPackOf500, buyer); // store not ready yet
        // One frame passes before the second purchase.
        Engine.Frame();
        InAppPurchases.PurchaseItem(GameConstants.removeAds, buyer);
        Engine.Step(0.5f);
        // Both purchases fail, in the order they were made, and neither the remove-ads flag nor a
        // subscription is recorded.
        Assert.Equal(new[] { "failed " + GameConstants.coinPackOf500, "failed " + GameConstants.removeAds }, buyer.answers);
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.isRemoveAds));
        Assert.False(store.CheckIfSubscriptionExist());
    }

    [Fact]
    public void APaidPurchaseAndAnOwnedSubscriptionAreSeen()
    {
        // Both flags are set before the store is added, so it sees them from the start.
        UnityPurchasing.testPurchasesSucceed = true;
        UnityPurchasing.testSubscriptionOwned = true;
        InAppPurchases store = Add<InAppPurchases>();
        Buyer buyer = Add<Buyer>();
        // The subscription is checked only after a frame has passed.
        Engine.Frame();
        Assert.True(store.CheckIfSubscriptionExist());
        InAppPurchases.PurchaseItem(GameConstants.removeAds, buyer);
        Engine.Step(0.5f);
        Assert.Equal(new[] { "paid " + GameConstants.removeAds }, buyer.answers);
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.isRemoveAds));
    }
}
