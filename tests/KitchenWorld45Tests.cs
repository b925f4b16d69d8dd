using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The kitchens of worlds 4 and 5: a level of each played to the end, the stoves and plates, the upgrades.</summary>
public class KitchenWorld45Tests
{
    /// <summary>The component on the active object at that path (Name or Name/Child/...).</summary>
    static T Get<T>(string path)
    {
        string[] parts = path.Split('/');
        Transform t = GameObject.Find(parts[0]).transform;
        for (int i = 1; i < parts.Length; i++)
            for (int c = 0; c < t.childCount; c++)
                if (t.GetChild(c).name == parts[i]) { t = t.GetChild(c); break; }
        return t.GetComponent<T>();
    }

    /// <summary>Opens a level's scene as picking it on the map and tapping Play do.</summary>
    static void Open(int level)
    {
        ItemsEconomy.instance.initializeData(level, 1);
        SceneManager.LoadScene(level > 160 ? 5 : 4);
        Play.Run("wait 0.1");
    }

    /// <summary>
    /// A save that has reached the level with the keys its world needs; then the map (on the world of
    /// the newest level won), the level's world if that is another, the level, Play.
    /// </summary>
    static void PlayFromMap(int level, int world)
    {
        for (int l = 1; l <= level; l++)
            PlayerPrefs.SetInt(GameConstants.levelNumber + l, 1);
        PlayerPrefs.SetInt(GameConstants.keyValue, world);
        Play.Run("tap Play", "wait 1", level == GameConstants.levelNumberForTutorial[world] ? "tap World" + world : "", "wait 6", "tap Level" + level, "wait 1", "tap TargetPlay", "wait 1");
    }

    /// <summary>Buys upgrades on the map's upgrade screen (rack of the world), one tier per name.</summary>
    static void Upgrade(int rack, params string[] items)
    {
        ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 20000;
        Play.Run("tap Play", "wait 1", "tap Upgrades", "wait 1", "tap RackTab" + rack, "wait 1");
        foreach (string item in items)
            Play.Run("tap " + item, "wait 0.5", "tap UpgradeOk", "wait 0.5");
    }

    // ------------------------------------------------------------ a level of each world to the end

    [Fact]
    public void Level121OfDubaiIsPlayedToTheEnd()
    {
        Play.Begin();
        PlayFromMap(121, 4);
        // Tutorial level: one customer, then the next; the hand frees the items of each order.
        Assert.False(Get<Image>("ShawarmaBread").raycastTarget);
        Play.Run("wait 5", "tap ShawarmaBread", "tap ShawarmaMeat", "wait 5.2",
            "tap ShawarmaStove1/ShawarmaBread", "tap ShawarmaMachine1/ShawarmaMeat", "tap ShawarmaPlate1", "wait 8",
            "tap ShawarmaBread", "tap ShawarmaMeat", "wait 5.2",
            "tap ShawarmaStove1/ShawarmaBread", "tap ShawarmaMachine1/ShawarmaMeat", "tap GarlicSauce", "tap ShawarmaPlate1");
        string shown = Play.Run("wait 10", "show");
        Assert.Contains("Level: 121 - 1", shown);
        Assert.Contains("TotalCoins: 22", shown);
        Assert.NotNull(GameObject.Find("LevelComplete"));
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + 122));
    }

    [Fact]
    public void Level161OfThaiLandIsPlayedToTheEnd()
    {
        Play.Begin();
        PlayFromMap(161, 5);
        Play.Run("wait 5", "tap TemporaMeat", "tap TemporaRice", "wait 5.2",
            "tap TemporaMeatStove1/TemporaMeat", "tap TemporaRiceCooker1/TemporaRice", "tap TemporaPlate1", "wait 8",
            "tap TemporaRice", "tap TemporaMeat", "wait 5.2",
            "tap TemporaRiceCooker1/TemporaRice", "tap TemporaMeatStove1/TemporaMeat", "tap Broccoli", "tap TemporaPlate1");
        string shown = Play.Run("wait 10", "show");
        Assert.Contains("Level: 161 - 1", shown);
        Assert.Contains("TotalCoins: 48", shown);
        Assert.NotNull(GameObject.Find("LevelComplete"));
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + 162));
    }

    // ------------------------------------------------------------ stoves and plates

    [Fact]
    public void ShawarmaTakesBreadMeatSauceThenFriesFromTheFriesPlate()
    {
        Play.Begin();
        Open(122);
        Play.Run("tap ShawarmaMeat", "wait 5.2", "tap ShawarmaMachine1/ShawarmaMeat");
        Assert.NotNull(Get<Stove>("ShawarmaMachine1").itemOnStove);   // no bread on a plate yet: the meat waits
        Play.Run("tap ShawarmaBread", "wait 5.2", "tap ShawarmaStove1/ShawarmaBread", "tap ShawarmaMachine1/ShawarmaMeat");
        ShawarmaPlate plate = Get<ShawarmaPlate>("ShawarmaPlate1");
        Assert.True(plate.isBreadPlaced && plate.isMeatPlaced);
        Assert.True(Get<Stove>("ShawarmaMachine1").isFree);

        Play.Run("tap Fries", "tap FriesPlate1");                 // no sauce yet: the fries plate keeps them
        FriesPlate fries = Get<FriesPlate>("FriesPlate1");
        Assert.True(fries.isMainItemPlaced);
        Play.Run("tap GarlicSauce", "tap FriesPlate1", "wait 0.1");
        Assert.False(fries.isMainItemPlaced);
        Assert.Equal("ShawarmaBread+ShawarmaMeat+AdOn1_4+AdOn3_4", plate.idOfProduct);
        Assert.Equal(4 + 6 + 2 + 3, plate.priceOfServingItem);
    }

    [Fact]
    public void MandiTakesMeatOrRiceFirstThenSaladThenYogurt()
    {
        Play.Begin();
        Open(122);
        Play.Run("tap MandiMeat", "wait 5.2", "tap MandiMeatStove1/MandiMeat", "tap Salad");
        MandiPlate plate = Get<MandiPlate>("MandiPlate1");
        Assert.True(plate.isMeatPlaced && !plate.isMainItemPlaced && !plate.isMandiSaledPlaced);
        GameObject cover = Get<RiceCookerStove>("RiceCooker1").cover;
        Play.Run("tap MandiRice");
        Assert.Equal(-20f, cover.transform.localEulerAngles.z);     // the cooker tips its cover open while the rice goes in
        Play.Run("wait 5.2", "tap RiceCooker1/MandiRice", "tap Yogurt", "tap Salad", "tap Yogurt", "wait 0.1");
        Assert.Equal(0f, cover.transform.localEulerAngles.z);
        Assert.Equal("MandiRice+MandiMeat+AdOn2_4+AdOn4_4", plate.idOfProduct);
        Assert.Equal(5 + 7 + 2 + 2, plate.priceOfServingItem);

        Open(162);                                                  // the skewer plate takes the sauce before the sesame
        Play.Run("tap SkewerNoodles", "tap SkewerMeat", "wait 5.2", "tap NoodlesStove1/SkewerNoodles", "tap Sesame",
            "tap SkewerMeatStove1/SkewerMeat", "tap Sesame", "tap PeanutSauce", "tap Sesame", "wait 0.1");
        Assert.Equal("SkewerNoodles+SkewerMeat+AdOn1_5+AdOn3_5", Get<SkewerPlate>("SkewerPlate1").idOfProduct);
    }

    [Fact]
    public void HummusIsMadeForTheHoldersAndServed()
    {
        Play.Begin();
        Open(122);
        Play.Run("tap HummusMaker", "wait 4.2");
        Dessert hummus = Get<Dessert>("HummusHolder1/Hummus");
        Assert.Equal("Hummus", hummus.idOfProduct);
        Assert.Equal(6, hummus.priceOfServingItem);
        FriesHolder holder = Get<FriesHolder>("HummusHolder1");
        Assert.False(holder.isFree);
        Play.Run("wait 6", "tap HummusHolder1/Hummus", "wait 1");   // the second customer ordered a hummus
        Assert.True(holder.isFree);
    }

    // ------------------------------------------------------------ upgrades

    [Fact]
    public void Level164WonOpensTheTemporaSalad_TemporaUpgradesUnlockStovesAndPlatesAndChangeTimersAndPrices()
    {
        Play.Begin();
        PlayFromMap(164, 5);                                        // played as level 162: three likes of four customers
        Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.levelNumber + 165));
        Play.Run("wait 5", "tap SkewerNoodles", "tap SkewerMeat", "tap TemporaRice", "tap TemporaMeat", "tap StrawberryMaker", "wait 5.2",
            "tap NoodlesStove1/SkewerNoodles", "tap SkewerMeatStove1/SkewerMeat", "tap SkewerPlate1",
            "tap TemporaRiceCooker1/TemporaRice", "tap TemporaMeatStove1/TemporaMeat", "tap Broccoli",
            "tap SkewerNoodles", "tap SkewerMeat", "tap SkewerNoodles", "tap SkewerMeat", "tap TemporaPlate1", "wait 1",
            "tap StrawberryHolder1/SweetStrawberry", "wait 4.2", "tap NoodlesStove1/SkewerNoodles", "tap SkewerMeatStove1/SkewerMeat",
            "tap NoodlesStove2/SkewerNoodles", "tap SkewerMeatStove2/SkewerMeat", "tap PeanutSauce", "tap PeanutSauce", "tap Sesame",
            "tap SkewerPlate1", "tap SkewerPlate2", "wait 8");
        Assert.NotNull(GameObject.Find("LevelComplete"));
        Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + 165));
        Play.Run("wait 3", "tap LevelComplete/Next", "wait 6", "tap Home");
        Upgrade(5, "TemporaRiceStove", "TemporaPlates", "TemporaMeat", "TemporaSalad");
        Open(162);
        Assert.NotNull(GameObject.Find("TemporaRiceCooker2"));
        Assert.Null(GameObject.Find("TemporaRiceCooker3"));
        Assert.Null(GameObject.Find("TemporaMeatStove2"));
        Assert.False(Get<TemporaPlate>("TemporaPlate2").isLocked);
        Assert.True(Get<TemporaPlate>("TemporaPlate3").isLocked);

        // Rice cooks in 5 - 1 s and burns 8 + 3 s later; meat still cooks in 5 s.
        Play.Run("tap TemporaRice", "tap TemporaMeat", "wait 4.2");
        Assert.True(Get<Stove>("TemporaRiceCooker1").itemOnStove.isCooked);
        Assert.False(Get<Stove>("TemporaMeatStove1").itemOnStove.isCooked);
        Play.Run("wait 1", "tap TemporaMeatStove1/TemporaMeat", "wait 8");
        Assert.False(Get<Stove>("TemporaRiceCooker1").itemOnStove.isBurnt);
        Play.Run("tap TemporaRiceCooker1/TemporaRice", "tap ChiliSauce", "tap Broccoli", "tap ChiliSauce", "wait 0.1");
        TemporaPlate plate = Get<TemporaPlate>("TemporaPlate1");
        Assert.Equal("TemporaRice+TemporaMeat+AdOn2_5+AdOn4_5", plate.idOfProduct);
        Assert.Equal(10 + (12 + 2) + (4 + 1) + 2, plate.priceOfServingItem);
    }

    [Fact]
    public void SweetStrawberryUpgradesChangeCupsTimeAndPrice()
    {
        Play.Begin();
        for (int l = 1; l <= 160; l++)                              // a save that has won world 4: the maker's upgrades open
            PlayerPrefs.SetInt(GameConstants.levelNumber + l, 1);
        Upgrade(5, "SweetStrawberryMaker", "SweetStrawberryCoins");
        Open(162);
        Play.Run("tap StrawberryMaker", "wait 4.5");
        Assert.Null(GameObject.Find("SweetStrawberry"));        // 6 - 1 s
        Play.Run("wait 0.7");
        foreach (string holder in new[] { "StrawberryHolder1", "StrawberryHolder2" })
        {
            Dessert cup = Get<Dessert>(holder + "/SweetStrawberry");
            Assert.Equal("SweetStrawberry", cup.idOfProduct);
            Assert.Equal(10 + 2, cup.priceOfServingItem);
        }
        Assert.True(Get<FriesHolder>("StrawberryHolder3").isFree);
    }
}
