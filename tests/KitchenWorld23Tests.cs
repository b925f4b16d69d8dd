using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Worlds 2 and 3: a level of each played to the end from the main menu, then the rules of their
/// plates and holders (item order, refusals, the onion and sheera plates handing on or keeping).
/// </summary>
public class KitchenWorld23Tests
{
    /// <summary>A save that has reached the levels up to this one with these keys; the menu opens on it.</summary>
    static void Reached(int keys, int upTo)
    {
        Play.Begin();
        for (int level = 1; level <= upTo; level++)
            PlayerPrefs.SetInt(GameConstants.levelNumber + level, 1);
        PlayerPrefs.SetInt(GameConstants.keyValue, keys);
        SceneManager.LoadScene(1);
        Engine.Step(0.5f);
    }

    /// <summary>The kitchen of a level (sub-level 2, past any tutorial), loaded as its Play button does.</summary>
    static PlateManager Kitchen(int level, bool instantCook = false)
    {
        Play.Begin();
        PlayerPrefs.SetInt(GameConstants.instantOfStoves, instantCook ? 1 : 0);
        ItemsEconomy.instance.initializeData(level, 2);
        SceneManager.LoadScene(level >= 81 ? "GamePlay Little Inida" : "GamePlay");
        Engine.Step(0.1f);
        return Object.FindObjectOfType<PlateManager>();
    }

    static string Id(Plate plate) { return string.Join("+", plate.orderNames); }

    [Fact]
    public void World2TutorialLevel41IsPlayedToTheEnd()
    {
        Reached(2, 41);
        Play.Run("tap Play", "wait 1", "tap World2", "wait 6", "tap Level41", "wait 1", "tap TargetPlay",
            // The hand shows the dosa and the masala once the first customer orders.
            "wait 5", "tap Dosa", "wait 5", "tap DosaStove1/Dosa", "tap Masala", "tap DosaPlate1", "wait 4",
            "tap Dosa", "wait 5", "tap DosaStove1/Dosa", "tap Masala", "tap Chutney", "tap DosaPlate1", "wait 6");
        Assert.Equal(2, PlayerPrefs.GetInt(GameConstants.customerServingCounter));
        Assert.Equal(33, PlayerPrefs.GetInt(GameConstants.totalCoins));
        Assert.NotNull(GameObject.Find("LevelComplete"));
    }

    [Fact]
    public void World3Level82WithJalaibiAndPrathaIsPlayedToTheEnd()
    {
        Reached(3, 82);
        Play.Run("tap Play", "wait 1", "tap Level82", "wait 1",
            "tap TargetPlay", "wait 1", "tap Jalaibi", "tap Pratha", "tap Kabab", "wait 5",
            "tap JalaibiStove1/Jalaibi", "tap SheeraPlate1", "tap Rabri", "tap PrathaStove1/Pratha", "tap KababStove1/Kabab", "tap Raita",
            "tap Jalaibi", "tap Pratha", "tap Kabab", "wait 1", "tap JalaibiPlate1", "wait 5", "tap PrathaPlate1", "wait 1",
            "tap JalaibiStove1/Jalaibi", "tap SheeraPlate1", "tap Rabri", "tap Pistachio", "tap PrathaStove1/Pratha", "tap KababStove1/Kabab",
            "tap Jalaibi", "wait 5", "tap JalaibiStove1/Jalaibi", "tap SheeraPlate1", "wait 2", "tap JalaibiPlate1", "wait 9",
            // The last customer orders two dishes: pratha with kabab, jalaibi with rabri.
            "tap PrathaPlate1", "wait 1", "tap Rabri", "tap JalaibiPlate2", "wait 8");
        Assert.Equal(4, PlayerPrefs.GetInt(GameConstants.customerServingCounter));
        Assert.Equal(5, PlayerPrefs.GetInt(GameConstants.dishServingCounter));
        Assert.NotNull(GameObject.Find("LevelComplete"));
    }

    [Fact]
    public void PooriTakesBhajiEitherWayThenPickleThenTheOnionThatWaitedOnItsPlate()
    {
        PlateManager pm = Kitchen(42);
        PooriPlate poori = pm.pooriPlates[0];
        OnionPlate onion = pm.onionPlates[0];
        Play.Run("tap Bhaji", "tap Poori", "wait 5.2", "tap BhajiStove1/Bhaji", "tap Pickle");
        Assert.True(poori.isBhajiPlaced);
        Assert.Equal("Bhaji", Id(poori));

        // No poori plate can take the onion yet: it waits on the onion plate, even when tapped;
        // a second onion finds the onion plate taken and is thrown away.
        Play.Run("tap Onion", "tap OnionPlate", "tap Onion");
        Assert.True(onion.isMainItemPlaced);
        Assert.Equal(1, onion.parentOfItems.childCount);

        Play.Run("tap PooriStove1/Poori", "tap OnionPlate");
        Assert.Equal("Poori+Bhaji", Id(poori));
        Assert.True(onion.isMainItemPlaced);

        Play.Run("tap Pickle", "tap OnionPlate", "tap Pickle", "wait 0.1");
        Assert.False(onion.isMainItemPlaced);
        Assert.Equal(0, onion.parentOfItems.childCount);
        Assert.Equal("Poori+Bhaji+AdOn2_2+AdOn4_2", poori.idOfProduct);
        Assert.Equal(6 + 6 + 2 + 2, poori.priceOfServingItem);
        Assert.Equal("", Id(pm.pooriPlates[1]));
    }

    [Fact]
    public void PrathaTakesKababEitherWayThenRaitaThenSalad()
    {
        PlateManager pm = Kitchen(82);
        PrathaPlate pratha = pm.prathaPlates[0];
        Play.Run("tap Kabab", "tap Pratha", "wait 5.2", "tap KababStove1/Kabab", "tap Raita", "tap Salad",
            "tap PrathaStove1/Pratha", "tap Salad", "tap Raita", "tap Raita", "tap Salad", "wait 0.1");
        Assert.True(pratha.isKababPlaced);
        Assert.Equal("Pratha+Kabab+AdOn4_3+AdOn2_3", pratha.idOfProduct);
        Assert.Equal(6 + 8 + 3 + 2, pratha.priceOfServingItem);
        Assert.Equal("", Id(pm.prathaPlates[1]));
    }

    [Fact]
    public void JalaibiWaitsOnTheSheeraUntilAJalaibiPlateIsFreeThenTakesTheSweetsInOrder()
    {
        PlateManager pm = Kitchen(82);
        SheeraPlate sheera = pm.sheeraPlates[0];
        Play.Run("tap Jalaibi", "tap Jalaibi", "wait 5.2", "tap JalaibiStove1/Jalaibi", "tap JalaibiStove2/Jalaibi");
        Assert.True(sheera.isMainItemPlaced && pm.sheeraPlates[1].isMainItemPlaced);
        Assert.True(Object.FindObjectOfType<StoveManager>().jalaibiStoves[0].isFree);

        Play.Run("tap Pistachio", "tap SheeraPlate1", "tap SheeraPlate2", "tap Jalaibi", "wait 5.2", "tap JalaibiStove1/Jalaibi",
            "tap SheeraPlate1");
        Assert.Equal("Jalaibi", Id(pm.jalaibiPlates[0]));
        Assert.Equal("Jalaibi", Id(pm.jalaibiPlates[1]));
        Assert.True(sheera.isMainItemPlaced);

        Play.Run("tap Pistachio", "tap Rabri", "tap Pistachio", "wait 0.1");
        Assert.Equal("Jalaibi+AdOn1_3+AdOn3_3", pm.jalaibiPlates[0].idOfProduct);
        Assert.Equal(8 + 3 + 2, pm.jalaibiPlates[0].priceOfServingItem);

        // No customer wants a plain jalaibi: thrown away, its plate takes the one on the sheera.
        Play.Run("tap JalaibiPlate2", "tap JalaibiPlate2", "wait 0.1", "tap SheeraPlate1");
        Assert.False(sheera.isMainItemPlaced);
        Assert.Equal("Jalaibi", Id(pm.jalaibiPlates[1]));
    }

    [Fact]
    public void WithTheInstantCookBoostTheOnionPlatePassesTheOnionOnByItself()
    {
        PlateManager pm = Kitchen(42, true);
        Play.Run("tap Poori", "tap Bhaji", "wait 0.1", "tap PooriStove1/Poori", "tap BhajiStove1/Bhaji", "tap Pickle", "tap Onion", "wait 0.1");
        Assert.False(pm.onionPlates[0].isMainItemPlaced);
        Assert.Equal("Poori+Bhaji+AdOn2_2+AdOn4_2", pm.pooriPlates[0].idOfProduct);
    }
}
