// Kitchens of worlds 0 and 1: play, level end, boosts and auto-serve through the example's scenes,
// then the rules of the stoves, plates, drinks and desserts, played with the taps a player types.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class KitchenWorld01Tests
{
    /// <summary>
    /// FindObjectsOfType skips inactive objects, so only a visible component is found; a
    /// component's name is its GameObject's name, and First throws if nothing matches.
    /// </summary>
    static T Get<T>(string name) where T : Component
    {
        return Object.FindObjectsOfType<T>().First(c => c.name == name);
    }

    /// <summary>
    /// Read straight from the saved total, not through ItemsEconomy.
    /// </summary>
    static int Coins => PlayerPrefs.GetInt(GameConstants.totalCoins);

    /// <summary>Opens a level's scene as the map's Play does, and waits for the first customer.</summary>
    static void Open(int level, int subLevel = 1, bool bonus = false, System.Action before = null)
    {
        // The caller's setup runs after Play.Begin but before the level data and scene are loaded,
        // so the values it sets are in place when they are read.
        Play.Begin();
        before?.Invoke();
        // Written on every open, as 0 when the level is not a bonus.
        PlayerPrefs.SetInt(GameConstants.bunusLevelCheck, bonus ? 1 : 0);
        ItemsEconomy.instance.initializeData(level, subLevel);
        SceneManager.LoadScene("GamePlay");
        Engine.Step(5f);
    }

    /// <summary>Raw item to the first free stove, cooked, then to a plate.</summary>
    static void Cook(string raw, string stove)
    {
        // 5.5 s is enough to cook an item: in the stove test an item is cooked at 5.5 s and burnt
        // by 12 s. Tapping "stove/raw" taps the cooked item under that stove, which moves it to a
        // plate.
        Play.Run("tap " + raw, "wait 5.5", "tap " + stove + "/" + raw);
    }

    [Fact]
    public void LevelsOfWorlds0And1ArePlayedFromTheMapToTheEnd()
    {
        // Level 1 has two customers: a patty burger with a bun, then one with a bun and lettuce.
        // The waits of 8 and 10 s let each customer be served and leave.
        MapToLevel(1);
        Cook("Patty", "PattyStove1");
        Play.Run("tap Bun", "tap PattyPlate1", "wait 8");
        Cook("Patty", "PattyStove1");
        Play.Run("tap Bun", "tap Lettuce", "tap PattyPlate1", "wait 10");
        Assert.True(Get<GameComplete>("GameComplete").levelCompleteDialogue.activeSelf);
        Assert.Equal(32, Coins);

        // The last level of world 0 (played as level 2) reaches world 1, whose first level, once won,
        // offers its second sub-level on the map.
        MapToLevel(20);
        // Level 20 is played with two rounds of orders: fish and patty cooked together, drinks
        // from the juicer, then a cake, with a long wait for the level to end.
        Play.Run("tap Fish", "tap Patty", "tap Juicer", "wait 5.5", "tap FishStove1/Fish", "tap PattyStove1/Patty",
            "tap HotDogBun", "tap Bun", "tap Lettuce", "tap FishPlate1", "wait 5", "tap PattyPlate1", "tap Glass1",
            "tap Fish", "tap Patty", "tap CakeMaker", "wait 5.5", "tap FishStove1/Fish", "tap PattyStove1/Patty",
            "tap HotDogBun", "tap Onion", "tap Bun", "tap Lettuce", "tap Ketchup", "tap FishPlate1", "tap PattyPlate1",
            "tap CakeHolder1/Cake", "wait 95");
        Assert.True(Get<GameComplete>("GameComplete").levelCompleteDialogue.activeSelf);
        // Winning level 20 marks level 21 as reached.
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + 21));
        // Next goes back to the map, World1 opens the second world's page, and Level21 with
        // TargetPlay starts the level.
        Play.Run("wait 3", "tap LevelComplete/Next", "wait 2", "tap World1", "wait 6", "tap Level21", "wait 1", "tap TargetPlay", "wait 6");
        Cook("Shashlik", "ShashlikStove1");
        Play.Run("tap Tomato", "tap ShashlikPlate1", "wait 8");
        Cook("ChiniesRice", "RiceStove1");
        Play.Run("tap SoySauce", "tap RicePlate1", "wait 10");
        Assert.True(Get<GameComplete>("GameComplete").levelCompleteDialogue.activeSelf);
        Play.Run("wait 3", "tap LevelComplete/Next", "wait 2", "tap Level21", "wait 1");
        // subLevelNumber is zero-based, so 1 here means the map offers the second sub-level of
        // level 21.
        Assert.Equal((21, 1), (ItemsEconomy.instance.levelNumber, ItemsEconomy.instance.subLevelNumber));
    }

    /// <summary>From the main menu of a save that has reached the level: the map, the level, Play.</summary>
    static void MapToLevel(int level)
    {
        Play.Begin();
        // Marks every level from 1 up to the given one as reached, so the map offers that level's
        // button.
        for (int l = 1; l <= level; l++)
            PlayerPrefs.SetInt(GameConstants.levelNumber + l, 1);
        Play.Run("tap Play", "wait 1", "tap Level" + level, "wait 1", "tap TargetPlay", "wait 6");
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelEnd_CompleteGivesGemsAndOpensTheNextLevel_FailOffersMoreCustomers()
    {
        // Plays level 1 to its end and checks the rewards, then two levels that end unserved.
        Open(1);
        int gems = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
        for (int i = 0; i < 2; i++)
        {
            Cook("Patty", "PattyStove1");
            // On the second pass the customer's burger takes lettuce; on the first pass that step
            // is an empty string.
            Play.Run("tap Bun", i == 1 ? "tap Lettuce" : "", "tap PattyPlate1", "wait 9");
        }
        Assert.Equal(gems + 2, ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME);
        // Level keys are GameConstants.levelNumber followed by the level's number, so this is the
        // key for level 2, the same one MapToLevel writes.
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + "2"));
        Play.Run("wait 3", "tap LevelComplete/Next", "wait 2");
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);

        Open(21);                                  // the two customers leave unserved
        // After 70 s both customers have left; the warning offers a video, and Yes brings more
        // customers.
        Play.Run("wait 70", "tap Warning/Yes", "wait 8");
        GameManager gm = Get<GameManager>("GameManager");
        Assert.NotEmpty(gm.customerManager.customerOnTableList);   // the video brought more customers
        // The extra customers also leave unserved, the warning comes back, and No ends the level
        // as failed.
        Play.Run("wait 70");
        Assert.True(gm.warningDialogue.activeSelf);
        Play.Run("tap Warning/No", "wait 1");
        Assert.True(Get<GameComplete>("GameComplete").levelFailDialogue.activeSelf);

        Open(22);                                  // four customers to come, three seats, none served: it ends
        Play.Run("wait 120", "tap Warning/No", "wait 1");
        Assert.True(Get<GameComplete>("GameComplete").levelFailDialogue.activeSelf);
    }

    [Fact]
    public void NoBurnBoostSwitchedOnInThePauseKeepsCookedItemsFromBurning()
    {
        // Level 3 must be reached and one no-burn boost owned before the level loads, or the pause
        // menu has no boost to switch on.
        Open(2, before: () =>
        {
            PlayerPrefs.SetInt(GameConstants.levelNumber + "3", 1);   // the boost unlocks after level 3
            ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 1;
        });
        // The patty stays on the stove for 30 s, well past the 12 s by which an unboosted patty
        // burns.
        Play.Run("tap Pause", "wait 1", "tap NoBurnBoost", "tap Pause/Continue", "wait 1", "tap Patty", "wait 30");
        Patty patty = Get<PattyStove>("PattyStove1").itemOnStove.GetComponent<Patty>();
        Assert.True(patty.isCooked && !patty.isBurnt);
        Play.Run("tap Pause", "wait 1", "tap Exit", "wait 1", "tap Energy/Yes", "wait 2");   // Exit asks for the energy
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void AutoServeServesReadyPlatesByThemselves()
    {
        // Auto-serve is unlocked and one boost is owned before the level loads.
        Open(1, before: () =>
        {
            PlayerPrefs.SetInt(GameConstants.isautoServeCustomersUnlocked, 1);
            ItemsEconomy.instance.SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER = 1;
        });
        Play.Run("tap AutoServe");
        Assert.Equal("+", Get<AutoServeCustomerBoost>("AutoServe").textForNumberOfBoosts.text);   // the last one is used
        Cook("Patty", "PattyStove1");
        Play.Run("tap Bun", "wait 3");
        // The plate is never tapped, so the coins come from auto-serve alone.
        Assert.Equal(15, Coins);
    }

    [Fact]
    public void Stove_CooksThenBurns_BurntItemGoesToTheBinAndFreesTheStove_FullStovesRefuse()
    {
        Open(2);
        // Two stoves, three taps: the third patty finds no free stove and never gets one.
        Play.Run("tap Patty", "tap Patty", "tap Patty");
        Assert.Equal(2, Object.FindObjectsOfType<Patty>().Count(p => p.stove != null));
        PattyStove stove = Get<PattyStove>("PattyStove1");
        // Cooked at 5.5 s; burnt by 12 s in all.
        Play.Run("wait 5.5");
        Assert.True(stove.itemOnStove.isCooked && !stove.itemOnStove.isBurnt);
        Play.Run("wait 6.5");
        Assert.True(stove.itemOnStove.isBurnt);
        // Tapping a burnt item throws it away, frees its stove and counts one trashed item.
        Play.Run("tap PattyStove1/Patty");
        Assert.True(stove.isFree);
        Assert.Equal(1, achievementManager.instance.data.statistics.items_trashed);
        Play.Run("tap PattyStove2/Patty");                 // burnt too: a burnt item never reaches a plate
        Assert.False(Get<PattyPlate>("PattyPlate1").isMainItemPlaced);
    }

    [Fact]
    public void Stove_InstantCookBoostCooksAtOnce_PieMakerToo()
    {
        Open(21, before: () => PlayerPrefs.SetInt(GameConstants.instantOfStoves, 1));   // set on the target screen
        // Half a second is enough with the instant-cook flag set, both for the shashlik and for
        // the pie maker's pie.
        Play.Run("tap Shashlik", "tap PieMaker", "wait 0.5");
        Assert.True(Get<ShashlikStove>("ShashlikStove1").itemOnStove.isCooked);
        Assert.False(Get<PieHolder>("PieHolder1").isFree);
    }

    [Fact]
    public void Plates_TakeAddOnsOnlyInTheirOrder_IdAndPriceFollowWhatTheyHold()
    {
        Open(2);
        PattyPlate plate = Get<PattyPlate>("PattyPlate1");
        Play.Run("tap Lettuce", "tap Ketchup", "tap Bun");         // nothing to put them on
        Assert.Empty(plate.orderNames);
        Cook("Patty", "PattyStove1");
        Play.Run("tap Ketchup", "wait 0.1");                         // the sauce comes after the lettuce
        Assert.Equal("Patty", plate.idOfProduct);
        // Once a patty is on the plate, the id grows by one +-joined token per add-on accepted,
        // and the price follows the same add-ons.
        Play.Run("tap Bun", "tap Lettuce", "tap Bun", "tap Ketchup", "tap Ketchup", "wait 0.1");
        Assert.Equal("Patty+V-T+AdOn1+AdOn3", plate.idOfProduct);
        Assert.Equal(5 + ItemsEconomy.instance.PRICE_OF_PATTY_BUN + 2 + 2, plate.priceOfServingItem);

        Open(22);
        ChiniesRicePlate rice = Get<ChiniesRicePlate>("RicePlate1");
        Cook("ChiniesRice", "RiceStove1");
        // Peas, sauce, then peas again: the id shows which add-ons the rice plate kept.
        Play.Run("tap Peas", "tap SoySauce", "tap Peas", "wait 0.1");
        Assert.Equal("ChiniesRice+AdOn2_1+AdOn4_1", rice.idOfProduct);
    }

    [Fact]
    public void HotDogBunsGoOnePerFishPlate_ServesInARowKeepTheComboChain()
    {
        Open(2);
        // Two cooked fish go to two plates, and each hot dog bun goes to a different plate, so the
        // second plate holds "Fish+V-P".
        Play.Run("tap Fish", "tap Fish", "tap Juicer", "wait 5.5", "tap FishStove1/Fish", "tap FishStove2/Fish",
            "tap HotDogBun", "tap HotDogBun", "wait 0.1");
        Assert.Equal("Fish+V-P", Get<FishPlate>("FishPlate2").idOfProduct);

        Combo combo = Get<Combo>("Combo");
        Play.Run("tap FishPlate1", "wait 3", "tap Glass1", "wait 3");   // past the first serve's 5 s ring
        // The second counter image lights when the second serve follows the first within its ring.
        Assert.True(combo.comboCounterImages[1].enabled);
    }

    [Fact]
    public void Plate_TappedTwiceWithNoTakerGoesToTheBin_OnceIsKept()
    {
        Open(2);
        Cook("Patty", "PattyStove1");
        // The two taps here are a second apart, so the plate is kept.
        Play.Run("tap Lettuce", "tap PattyPlate1", "wait 1", "tap PattyPlate1");
        Assert.True(Get<PattyPlate>("PattyPlate1").isMainItemPlaced);
        // This tap follows the last one with no wait, which sends the plate to the bin.
        Play.Run("tap PattyPlate1");
        Assert.False(Get<PattyPlate>("PattyPlate1").isMainItemPlaced);
        Assert.Equal(1, achievementManager.instance.data.statistics.items_trashed);
    }

    [Fact]
    public void SideTarget_NothingInTheBin_FailsTheLevelOnABin()
    {
        // At sub-level 3 of level 21 the side target is that nothing goes to the bin; a shashlik
        // left 12 s burns, and binning it fails the level.
        Open(21, 3);
        Play.Run("tap Shashlik", "wait 12", "tap ShashlikStove1/Shashlik", "wait 5");
        Assert.True(Get<GameComplete>("GameComplete").levelFailDialogue.activeSelf);
    }

    [Fact]
    public void BonusLevel_ThirdItemInTheBinEndsIt()
    {
        Open(1000, 1, bonus: true);
        // The first bin is a plate tapped twice in a row; waiting 6 s burns the second patty,
        // which is the second bin.
        Play.Run("tap Patty", "tap Patty", "wait 5.5", "tap PattyStove1/Patty", "tap PattyPlate1", "tap PattyPlate1");
        Play.Run("wait 6", "tap PattyStove2/Patty");                 // a plate thrown away, then a burnt patty
        // Two items in the bin do not yet end a bonus level.
        Assert.False(Get<GameComplete>("GameComplete").levelOverDialogue.activeSelf);
        Cook("Patty", "PattyStove1");
        // A cooked patty's plate tapped twice is the third bin, which shows the level-over
        // dialogue.
        Play.Run("tap PattyPlate1", "tap PattyPlate1", "wait 1");
        Assert.True(Get<GameComplete>("GameComplete").levelOverDialogue.activeSelf);
    }

    [Fact]
    public void Drinks_JuicerAndSodaMachineFillGlassesThatAreServed()
    {
        Open(2);
        // The juicer fills Glass1 within 3 s, and a second press fills Glass2.
        Play.Run("tap Juicer", "wait 3");
        Glass glass = Get<Glass>("Glass1");
        Assert.True(glass.isFilled && glass.idOfProduct == "Juice" && glass.isDrink);
        Play.Run("tap Juicer", "wait 3");
        Assert.True(Get<Glass>("Glass2").isFilled);

        Open(22);
        Play.Run("tap SodaMachine", "wait 3");
        // Single makes sure exactly one glass is filled, and that it holds soda.
        Assert.Equal("Soda", Object.FindObjectsOfType<Glass>().Single(g => g.isFilled).idOfProduct);
        Play.Run("wait 1", "tap Glass1", "wait 2");           // the first customer orders a soda
        // Serving the drink empties the glass.
        Assert.False(Get<Glass>("Glass1").isFilled);
    }

    [Fact]
    public void Desserts_CakeIsBakedIntoAHolderAtTheUpgradedPrice_FullHoldersThrowItAway()
    {
        Open(2);
        ItemsEconomy.instance.PRICE_OF_CAKE += 2;                   // as CakeCoinsUpgrade does
        // Three cakes are baked for two holders; both holders fill, and only two cakes remain.
        Play.Run("tap CakeMaker", "wait 4.5", "tap CakeMaker", "wait 4.5", "tap CakeMaker", "wait 4.5");
        CakeHolder holder = Get<CakeHolder>("CakeHolder1");
        Assert.False(holder.isFree || Get<CakeHolder>("CakeHolder2").isFree);
        Assert.Equal(ItemsEconomy.instance.PRICE_OF_CAKE, holder.dessert.priceOfServingItem);
        // The third cake is not kept anywhere.
        Assert.Equal(2, Object.FindObjectsOfType<Cake>().Count());
    }
}
