using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// The game's economy, kept across scenes. Totals live in PlayerPrefs: reading a SET_GET_TOTAL_*
/// property gives the total, assigning to it adds the assigned amount, SUBTRACT_TOTAL_* take an
/// amount away. PRICE_OF_* and TIMER_OF_* are persisted plain values that upgrades change and the
/// kitchen reads. initializeData loads the picked level from the level data file.
/// </summary>
public class ItemsEconomy : MonoBehaviour
{
    public static ItemsEconomy instance;

    [Header("Starting Totals")]
    public int startCoins = 0;
    public int startGems = 10;
    public int startEnergy = 5;
    public int flatCoinsForWatchVideo = 50;
    /// <summary>Side target number of "no angry customer"; an angry customer reports it.</summary>
    public int customerAngryStatusNumber = 2;

    [Header("Level Data")]
    public string levelDataFile = "LevelData";
    public int levelNumber;
    public int subLevelNumber;
    public int gpNumber;
    public int targetTime;
    public int targetDishes;
    public int targetThumbsUp;
    public int targetCoins;
    public int targetKeys;
    public int targetCustomerTime;
    public int totalCustomerOfLevel;
    public int sideTarget;
    public int[] unlockItemNumbers = new int[0];
    /// <summary>One entry per customer: the product ids of that customer's order.</summary>
    public List<List<string>> levelDataList = new List<List<string>>();

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        // A new save starts with these totals.
        if (!PlayerPrefs.HasKey(GameConstants.totalCoins))
        {
            PlayerPrefs.SetInt(GameConstants.totalCoins, startCoins);
            PlayerPrefs.SetInt(GameConstants.totalGems, startGems);
            PlayerPrefs.SetInt(GameConstants.totalEnergy, startEnergy);
        }
    }

    #region Totals
    int total(string key) { return PlayerPrefs.GetInt(key, 0); }
    void add(string key, int amount) { PlayerPrefs.SetInt(key, total(key) + amount); }

    public int SET_GET_TOTAL_COINS_OF_GAME
    {
        get { return total(GameConstants.totalCoins); }
        set
        {
            add(GameConstants.totalCoins, value);
            if (value > 0 && DailyTaskManager._instance != null) DailyTaskManager._instance.CoinsEarned(value);
        }
    }
    public int SET_GET_TOTAL_GEMS_OF_GAME { get { return total(GameConstants.totalGems); } set { add(GameConstants.totalGems, value); } }
    public int SET_GET_TOTAL_ENERGY_OF_GAME { get { return total(GameConstants.totalEnergy); } set { add(GameConstants.totalEnergy, value); } }
    public int SET_GET_TOTAL_CUPCAKE_OF_GAME { get { return total(GameConstants.totalCupcakes); } set { add(GameConstants.totalCupcakes, value); } }
    public int SET_GET_TOTAL_BOOST_NO_BURN { get { return total(GameConstants.totalNoBurnBoost); } set { add(GameConstants.totalNoBurnBoost, value); } }
    public int SET_GET_TOTAL_BOOST_INSTANT_COOK { get { return total(GameConstants.totalInstantCookBoost); } set { add(GameConstants.totalInstantCookBoost, value); } }
    public int SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY { get { return total(GameConstants.totalNoAngryCustomerBoost); } set { add(GameConstants.totalNoAngryCustomerBoost, value); } }
    public int SET_GET_TOTAL_BOOST_DOUBLE_COINS { get { return total(GameConstants.totalDoubleCoinsBoost); } set { add(GameConstants.totalDoubleCoinsBoost, value); } }
    public int SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER { get { return total(GameConstants.totalAutoServeBoost); } set { add(GameConstants.totalAutoServeBoost, value); } }

    public void SUBTRACT_TOTAL_COINS_OF_GAME(int amount) { add(GameConstants.totalCoins, -amount); }
    public void SUBTRACT_TOTAL_GEMS_OF_GAME(int amount) { add(GameConstants.totalGems, -amount); }
    public void SUBTRACT_TOTAL_ENERGY_OF_GAME(int amount) { add(GameConstants.totalEnergy, -amount); }
    public void SUBTRACT_TOTAL_CUPCAKE_OF_GAME(int amount) { add(GameConstants.totalCupcakes, -amount); }
    public void SUBTRACT_TOTAL_BOOST_NO_BURN(int amount) { add(GameConstants.totalNoBurnBoost, -amount); }
    public void SUBTRACT_TOTAL_BOOST_INSTANT_COOK(int amount) { add(GameConstants.totalInstantCookBoost, -amount); }
    public void SUBTRACT_TOTAL_BOOST_NO_CUSTOMER_ANGRY(int amount) { add(GameConstants.totalNoAngryCustomerBoost, -amount); }
    public void SUBTRACT_TOTAL_BOOST_DOUBLE_COINS(int amount) { add(GameConstants.totalDoubleCoinsBoost, -amount); }
    public void SUBTRACT_TOTAL_BOOST_AUTO_SERVE_CUSTOMER(int amount) { add(GameConstants.totalAutoServeBoost, -amount); }

    /// <summary>Keys collected on the level map.</summary>
    public int GET_KEYS { get { return PlayerPrefs.GetInt(GameConstants.keyValue, 0); } }

    /// <summary>
    /// Reward of the rewarded video after a level: 2 means the level's coins are multiplied; a
    /// level that earned no more than the flat amount gets the flat amount instead.
    /// </summary>
    public int coinsForWatchVideo(int currentCoins)
    {
        return currentCoins > flatCoinsForWatchVideo ? 2 : flatCoinsForWatchVideo;
    }
    #endregion

    #region Prices and timers
    int saved(string name, int start) { return PlayerPrefs.GetInt(GameConstants.economyValue + name, start); }
    void store(string name, int v) { PlayerPrefs.SetInt(GameConstants.economyValue + name, v); }

    public int PRICE_OF_HOT_DOG { get { return saved("PriceOfHotDog", 12); } set { store("PriceOfHotDog", value); } }
    public int PRICE_OF_PATTY_BUN { get { return saved("PriceOfPattyBun", 10); } set { store("PriceOfPattyBun", value); } }
    public int PRICE_OF_CAKE { get { return saved("PriceOfCake", 8); } set { store("PriceOfCake", value); } }
    public int PRICE_OF_SWEET_STRAWBERRY { get { return saved("PriceOfSweetStrawberry", 10); } set { store("PriceOfSweetStrawberry", value); } }
    public int PRICE_OF_TEMPORA_MEAT { get { return saved("PriceOfTemporaMeat", 12); } set { store("PriceOfTemporaMeat", value); } }
    public int PRICE_OF_TEMPORA_RICE { get { return saved("PriceOfTemporaRice", 10); } set { store("PriceOfTemporaRice", value); } }
    public int PRICE_OF_TEMPORA_BROKELY { get { return saved("PriceOfTemporaBrokely", 4); } set { store("PriceOfTemporaBrokely", value); } }
    public int TIMER_OF_SWEET_STRAWBERRY { get { return saved("TimerOfSweetStrawberry", 6); } set { store("TimerOfSweetStrawberry", value); } }
    public int TIMER_OF_COOKING_TEMPORA_MEAT_STOVE { get { return saved("TimerOfCookingTemporaMeat", 5); } set { store("TimerOfCookingTemporaMeat", value); } }
    public int TIMER_OF_BURNING_TEMPORA_MEAT_STOVE { get { return saved("TimerOfBurningTemporaMeat", 8); } set { store("TimerOfBurningTemporaMeat", value); } }
    public int TIMER_OF_COOKING_TEMPORA_RICE_STOVE { get { return saved("TimerOfCookingTemporaRice", 5); } set { store("TimerOfCookingTemporaRice", value); } }
    public int TIMER_OF_BURNIG_TEMPORA_RICE_STOVE { get { return saved("TimerOfBurningTemporaRice", 8); } set { store("TimerOfBurningTemporaRice", value); } }
    #endregion

    #region Level data
    /// <summary>
    /// Loads the targets, limits, world, customer time, side target, items to unlock and orders of
    /// a level. subLevel is the map's 1 to 3 (a level listing fewer sub-levels plays its last one); it
    /// is kept 0-based as the game scene counts it. A level missing from the file plays as the
    /// nearest listed level below it.
    /// </summary>
    public void initializeData(int level, int subLevel)
    {
        JsonData levels = JsonMapper.ToObject(Resources.Load<TextAsset>(levelDataFile).text)["levels"];
        JsonData data = levels[0];
        for (int i = 0; i < levels.Count; i++)
        {
            int listed = (int)levels[i]["level"];
            if (listed <= level && listed >= (int)data["level"]) data = levels[i];
        }
        JsonData sub = data["subLevels"][System.Math.Min(subLevel, data["subLevels"].Count) - 1];
        levelNumber = level;
        subLevelNumber = subLevel - 1;
        gpNumber = (int)data["gpNumber"];
        targetKeys = (int)data["keys"];
        targetCustomerTime = (int)data["customerTime"];
        targetCoins = (int)sub["coins"];
        targetDishes = (int)sub["dishes"];
        targetThumbsUp = (int)sub["likes"];
        targetTime = (int)sub["time"];
        totalCustomerOfLevel = (int)sub["customers"];
        sideTarget = (int)sub["sideTarget"];
        unlockItemNumbers = new int[data["unlockItems"].Count];
        for (int i = 0; i < unlockItemNumbers.Length; i++) unlockItemNumbers[i] = (int)data["unlockItems"][i];
        levelDataList = new List<List<string>>();
        for (int i = 0; i < data["orders"].Count; i++)
        {
            List<string> order = new List<string>();
            for (int j = 0; j < data["orders"][i].Count; j++) order.Add((string)data["orders"][i][j]);
            levelDataList.Add(order);
        }
    }
    #endregion
}
