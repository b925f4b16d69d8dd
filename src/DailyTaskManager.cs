/*
 * Tracks three daily challenges per day, picking the day's set from a serialized list and storing
 * progress and collected flags in PlayerPrefs under keys made of a task type name and a day
 * counter. Start loads the counter, then CheckDayPassed compares today's UTC date with the saved
 * one. On a new day it bumps the counter, picks a new set index and deletes the previous day's
 * keys. Each counter method checks the date first, so progress lands under the current day's key.
 * SettingTasksUI then pushes progress and reward icons to three DailyTaskUI panels.
 */
using UnityEngine;

[System.Serializable]
public class TaskPerDay
{
    public DailyTask _task1;
    public DailyTask _task2;
    public DailyTask _task3;
}

/// <summary>
/// Kept alive across scenes as a single static instance, so other scripts can report progress
/// through _instance.
/// </summary>
public class DailyTaskManager : MonoBehaviour
{
    public DailyTaskUI _task1;
    public DailyTaskUI _task2;
    public DailyTaskUI _task3;
    [Header("DailyTasksList")]
    public TaskPerDay [] _tasksList;
    /// <summary>
    /// The set currently in use. Every branch of CheckDayPassed fills it, so that method must run
    /// before SettingTasksUI or CollectReward read it.
    /// </summary>
    public TaskPerDay _todaysTasks;
    /// <summary>
    /// Count of day changes seen, saved in PlayerPrefs. It forms the suffix of each progress key,
    /// for example "EarnCoins3".
    /// </summary>
    public int _day;
    /// <summary>
    /// Index into _tasksList, saved so that a later launch on the same day brings back the same
    /// set.
    /// </summary>
    public int _randomTaskNo;
    public static DailyTaskManager _instance;
    void Awake()
    {
        // A later instance replaces the earlier one rather than removing itself.
        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            Destroy(_instance);
            _instance = this;
        }
        // Keeps the manager across scene loads, so the static reference stays valid.
        DontDestroyOnLoad(this.gameObject);
    }
    void Start()
    {
        // The counter must be loaded first, because CheckDayPassed increments it and builds keys
        // from it.
        _day = PlayerPrefs.GetInt(GameConstants.DaysPassedForDailyChallenges, 0);
        CheckDayPassed();
        SettingTasksUI();
    }


    public bool CheckDayPassed()
    {
        // Compares whole UTC dates, so the day changes at UTC midnight, not at local midnight.
        System.DateTime dateNow = System.DateTime.UtcNow.Date;
        Debug.Log("DateNow: " + dateNow.ToShortDateString());
        // With no saved date the default is today, so a first launch takes the same-day branch.
        // The string is parsed with the current culture, the same culture that formatted it.
        System.DateTime saveDate = System.Convert.ToDateTime(PlayerPrefs.GetString(GameConstants.LastDateSaved, System.DateTime.UtcNow.Date.ToShortDateString()));
        Debug.Log("SaveDate: " + saveDate.ToShortDateString());
        int compDate = System.DateTime.Compare(dateNow, saveDate);     

        // Today's date is saved on every call before branching, so only the first call after the
        // date changes takes the new-day branch.
        PlayerPrefs.SetString(GameConstants.LastDateSaved, System.DateTime.UtcNow.Date.ToShortDateString());
        
        // Example: saved date the 5th, now the 6th, counter 2. The counter becomes 3 and is saved,
        // and ResetTask picks set 3 if the list has more than three entries.
        if (compDate > 0)
        {
            PlayerPrefs.SetInt(GameConstants.DaysPassedForDailyChallenges, ++_day);
            ResetTask();
            _todaysTasks = _tasksList[_randomTaskNo];
            Debug.Log("date is nextDate");
            return true;
        }       
        else if (compDate == 0)
        {
            _randomTaskNo= PlayerPrefs.GetInt(GameConstants.RandomTaskNoForDailyChallenges, 0);
            _todaysTasks = _tasksList[_randomTaskNo];
            Debug.Log("date is sameDate");
            return false;
        }
        else
        {
            // Today is earlier than the saved date. The index already in the field is reused and
            // the counter is left alone.
            _todaysTasks = _tasksList[_randomTaskNo];
            return false;
        }

       
    }

    

    /// <summary>
    /// Maps each task's reward to the icon code SetTaskUI expects: 5 for coins, 4 for gems, and 0
    /// to 3 for the boost sprite index. It then reads the stored progress for that task type and
    /// day and sends it with the target, text and completion flags.
    /// </summary>
    public void SettingTasksUI()
    {
        int rewardType = 4;

        if (_todaysTasks._task1._rewardModel._rType == RewardModel.RewardType.Coins)
        {
            rewardType = 5;
        }
        else if (_todaysTasks._task1._rewardModel._rType == RewardModel.RewardType.Gems)
        {
            rewardType = 4;
        }
        else
        {

            if (_todaysTasks._task1._rewardModel._bType == RewardModel.BoostType.IntantCook)
            {
                rewardType = 0;
            }
            else if (_todaysTasks._task1._rewardModel._bType == RewardModel.BoostType.DoubleCoins)
            {
                rewardType = 1;
            }
            else if (_todaysTasks._task1._rewardModel._bType == RewardModel.BoostType.CustomersNoAngry)
            {
                rewardType = 2;
            }
            else if (_todaysTasks._task1._rewardModel._bType == RewardModel.BoostType.NoBurn)
            {
                rewardType = 3;
            }
        }

        // Progress comes from the key built from the type name and _day, for example
        // "ServeDishes4", and defaults to 0. The counter methods write to the same key.
        _task1.SetTaskUI(PlayerPrefs.GetInt(_todaysTasks._task1._taskModel._tType.ToString() + _day, 0), _todaysTasks._task1._taskModel._quantity, _todaysTasks._task1._taskModel._tType.ToString(), _todaysTasks._task1._rewardModel._quantity, _todaysTasks._task1.IsTaskCompleted(), _todaysTasks._task1.IsRewardCollected(), rewardType);



        // rewardType is not reset between tasks, so a boost type that matches no branch keeps the
        // code of the previous task.
        if (_todaysTasks._task2._rewardModel._rType == RewardModel.RewardType.Coins)
        {
            rewardType = 5;
        }
        else if (_todaysTasks._task2._rewardModel._rType == RewardModel.RewardType.Gems)
        {
            rewardType = 4;
        }
        else
        {

            if (_todaysTasks._task2._rewardModel._bType == RewardModel.BoostType.IntantCook)
            {
                rewardType = 0;
            }
            else if (_todaysTasks._task2._rewardModel._bType == RewardModel.BoostType.DoubleCoins)
            {
                rewardType = 1;
            }
            else if (_todaysTasks._task2._rewardModel._bType == RewardModel.BoostType.CustomersNoAngry)
            {
                rewardType = 2;
            }
            else if (_todaysTasks._task2._rewardModel._bType == RewardModel.BoostType.NoBurn)
            {
                rewardType = 3;
            }
        }


        _task2.SetTaskUI(PlayerPrefs.GetInt(_todaysTasks._task2._taskModel._tType.ToString() + _day, 0), _todaysTasks._task2._taskModel._quantity, _todaysTasks._task2._taskModel._tType.ToString(), _todaysTasks._task2._rewardModel._quantity, _todaysTasks._task2.IsTaskCompleted(), _todaysTasks._task2.IsRewardCollected(), rewardType);

        if (_todaysTasks._task3._rewardModel._rType == RewardModel.RewardType.Coins)
        {
            rewardType = 5;
        }
        else if (_todaysTasks._task3._rewardModel._rType == RewardModel.RewardType.Gems)
        {
            rewardType = 4;
        }
        else
        {

            if (_todaysTasks._task3._rewardModel._bType == RewardModel.BoostType.IntantCook)
            {
                rewardType = 0;
            }
            else if (_todaysTasks._task3._rewardModel._bType == RewardModel.BoostType.DoubleCoins)
            {
                rewardType = 1;
            }
            else if (_todaysTasks._task3._rewardModel._bType == RewardModel.BoostType.CustomersNoAngry)
            {
                rewardType = 2;
            }
            else if (_todaysTasks._task3._rewardModel._bType == RewardModel.BoostType.NoBurn)
            {
                rewardType = 3;
            }
        }

        _task3.SetTaskUI(PlayerPrefs.GetInt(_todaysTasks._task3._taskModel._tType.ToString() + _day, 0), _todaysTasks._task3._taskModel._quantity, _todaysTasks._task3._taskModel._tType.ToString(), _todaysTasks._task3._rewardModel._quantity, _todaysTasks._task3.IsTaskCompleted(), _todaysTasks._task3.IsRewardCollected(), rewardType);

    }

    void ResetTask()
    {
        // Runs after the counter was incremented. Days within the list length use their own set in
        // order; past the end a random set is drawn, and Random.Range's int upper bound is
        // exclusive. Example: day 7 with 5 sets draws an index from 0 to 4.
        _randomTaskNo = _day < _tasksList.Length ? _day : Random.Range(0, _tasksList.Length);

        // Saved so that launches later the same day reload this set.
        PlayerPrefs.SetInt(GameConstants.RandomTaskNoForDailyChallenges, _randomTaskNo);

        // Cleared so that SetTaskUI writes the new day's description, since it only fills an empty
        // text.
        _task1._descriptionText.text = "";
        _task2._descriptionText.text = "";
        _task3._descriptionText.text = "";
        DeletingPrefs();
    }
    /// <summary>
    /// Removes the progress key and the collected-reward key for each of the seven task types on
    /// the day before the current counter, because ResetTask runs after the increment. Joining an
    /// enum with a string uses the enum's name, which matches the ToString keys used elsewhere.
    /// </summary>
    void DeletingPrefs()
    {
        PlayerPrefs.DeleteKey(TaskModel.TaskType.UpgradeItems + (_day - 1).ToString());        
        PlayerPrefs.DeleteKey(TaskModel.TaskType.UseBoosts + (_day - 1).ToString());
        PlayerPrefs.DeleteKey(TaskModel.TaskType.EarnCoins + (_day - 1).ToString());
        PlayerPrefs.DeleteKey(TaskModel.TaskType.ServeCustomers + (_day - 1).ToString());
        PlayerPrefs.DeleteKey(TaskModel.TaskType.ServeDishes + (_day - 1).ToString());
        PlayerPrefs.DeleteKey(TaskModel.TaskType.ServeDrinks + (_day - 1).ToString());
        PlayerPrefs.DeleteKey(TaskModel.TaskType.TrashDishes + (_day - 1).ToString());
        PlayerPrefs.DeleteKey(TaskModel.TaskType.UpgradeItems + (_day - 1).ToString() + GameConstants.CollectedReward);
        PlayerPrefs.DeleteKey(TaskModel.TaskType.UseBoosts + (_day - 1).ToString() + GameConstants.CollectedReward);
        PlayerPrefs.DeleteKey(TaskModel.TaskType.EarnCoins + (_day - 1).ToString() + GameConstants.CollectedReward);
        PlayerPrefs.DeleteKey(TaskModel.TaskType.ServeCustomers + (_day - 1).ToString() + GameConstants.CollectedReward);
        PlayerPrefs.DeleteKey(TaskModel.TaskType.ServeDishes + (_day - 1).ToString() + GameConstants.CollectedReward);
        PlayerPrefs.DeleteKey(TaskModel.TaskType.ServeDrinks + (_day - 1).ToString() + GameConstants.CollectedReward);
        PlayerPrefs.DeleteKey(TaskModel.TaskType.TrashDishes + (_day - 1).ToString() + GameConstants.CollectedReward);
        



    }
    /// <summary>
    /// Called when the challenge screen opens, so a date change during play is applied before the
    /// panels are drawn.
    /// </summary>
    public void OpenDailyChallenges()
    {
        CheckDayPassed();
        SettingTasksUI();
    }
    /// <summary>
    /// Adds Number to today's upgrade count. Unlike the other counters, it also refreshes the
    /// panels.
    /// </summary>
    public void ItemUpgrades(int Number)
    {
        CheckDayPassed();
        PlayerPrefs.SetInt(TaskModel.TaskType.UpgradeItems.ToString() + _day, PlayerPrefs.GetInt(TaskModel.TaskType.UpgradeItems.ToString() + _day, 0) + Number);
        SettingTasksUI();
    }
   
    /// <summary>
    /// The remaining counters follow the same pattern but do not refresh the UI. The new total
    /// shows on the next SettingTasksUI call.
    /// </summary>
    public void CustomerServed(int Number)
    {
        CheckDayPassed();
        PlayerPrefs.SetInt(TaskModel.TaskType.ServeCustomers.ToString() + _day, PlayerPrefs.GetInt(TaskModel.TaskType.ServeCustomers.ToString() + _day, 0) + Number);
    }
    
    public void CoinsEarned(int Number)
    {
        CheckDayPassed();
        PlayerPrefs.SetInt(TaskModel.TaskType.EarnCoins.ToString() + _day, PlayerPrefs.GetInt(TaskModel.TaskType.EarnCoins.ToString() + _day, 0) + Number);
    }
    
    public void ServeDishes(int Number)
    {
        CheckDayPassed();
        PlayerPrefs.SetInt(TaskModel.TaskType.ServeDishes.ToString() + _day, PlayerPrefs.GetInt(TaskModel.TaskType.ServeDishes.ToString() + _day, 0) + Number);
    }
    
    public void ServeDrinks(int Number)
    {
        CheckDayPassed();
        PlayerPrefs.SetInt(TaskModel.TaskType.ServeDrinks.ToString() + _day, PlayerPrefs.GetInt(TaskModel.TaskType.ServeDrinks.ToString() + _day, 0) + Number);
    }
    
    public void TrashDishes(int Number)
    {
        CheckDayPassed();
        PlayerPrefs.SetInt(TaskModel.TaskType.TrashDishes.ToString() + _day, PlayerPrefs.GetInt(TaskModel.TaskType.TrashDishes.ToString() + _day, 0) + Number);
    }
    
    public void UseBoosts(int Number)
    {
        CheckDayPassed();
        PlayerPrefs.SetInt(TaskModel.TaskType.UseBoosts.ToString() + _day, PlayerPrefs.GetInt(TaskModel.TaskType.UseBoosts.ToString() + _day, 0) + Number);
    }
}
