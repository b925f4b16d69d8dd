using System;
using UnityEngine;

/// <summary>Counters of play, saved with the achievements.</summary>
[Serializable]
public class AchievementStatistics
{
    public int levels_tried;
    public int levels_failed;
    public int customer_served;
    public int customer_likes;
    public int angry_customers;
    public int items_trashed;
    public int boosts_used;
}

/// <summary>
/// One achievement: status 0 not started, 1 in progress, 2 done; stage is the reached step,
/// no_collection the rewards waiting to be collected, bar_filling the progress bar (0 to 1).
/// </summary>
[Serializable]
public class Achievement
{
    public int status;
    public int stage;
    public int no_collection;
    public float bar_filling;
}

[Serializable]
public class AchievementData
{
    public AchievementStatistics statistics = new AchievementStatistics();
    public Achievement[] achievements = new Achievement[0];
}

/// <summary>
/// Keeps the statistics and achievements across scenes and runs: loaded from PlayerPrefs when the
/// game starts, written back by saveData.
/// </summary>
public class achievementManager : MonoBehaviour
{
    public static achievementManager instance;
    public int numberOfAchievements = 13;
    public AchievementData data;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        data = JsonUtility.FromJson<AchievementData>(PlayerPrefs.GetString(GameConstants.achievementData, "{}"));
        if (data.achievements.Length == 0)
        {
            data.achievements = new Achievement[numberOfAchievements];
            for (int i = 0; i < numberOfAchievements; i++) data.achievements[i] = new Achievement();
        }
    }

    public void saveData()
    {
        PlayerPrefs.SetString(GameConstants.achievementData, JsonUtility.ToJson(data));
    }
}
