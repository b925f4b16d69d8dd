/*
 * Serializable daily-task data: a task type with a target quantity, and a reward described by
 * type, boost kind and amount. Progress and collection are read from PlayerPrefs, under keys built
 * from the task type name and DailyTaskManager's current day.
 */
using UnityEngine;

[System.Serializable]
public class DailyTask {

    public TaskModel _taskModel;
    public RewardModel _rewardModel;

    public bool IsTaskCompleted()
    {
        // A missing progress key reads as 0, so a task with a quantity above 0 starts incomplete.
        // With quantity 5, a stored 5 counts as complete.
        if (PlayerPrefs.GetInt(_taskModel._tType.ToString() + DailyTaskManager._instance._day) < _taskModel._quantity) {
            return false;
        }
        else
        {
            return true;
        }
    }
    public bool IsRewardCollected()
    {
        // The collected key adds GameConstants.CollectedReward to the progress key; any nonzero
        // value means collected.
        if (PlayerPrefs.GetInt(_taskModel._tType.ToString() + DailyTaskManager._instance._day + GameConstants.CollectedReward, 0) != 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


}


[System.Serializable]
public class RewardModel
{
    public enum BoostType
    {
        CustomersNoAngry,
        IntantCook,
        NoBurn,
        DoubleCoins
    }

    public enum RewardType
    {
        Coins,
        Gems,
        Boost

    }

    public RewardType _rType;
    public BoostType _bType;
    public int _quantity;
}

[System.Serializable]
public class TaskModel
{
    public enum TaskType
    {
        UpgradeItems,
        EarnCoins,
        ServeCustomers,
        ServeDishes,
        ServeDrinks,
        UseBoosts,
        TrashDishes,
    }

    public TaskType _tType;
    public int _quantity;
}
