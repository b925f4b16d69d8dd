/*
 * Draws one daily challenge panel and pays out its reward. The manager calls SetTaskUI with
 * progress, target and flags. The panel then picks the reward icon, clamps and shows the progress,
 * and switches between the reward value, the collect button and the tick. CollectReward looks up
 * the matching task in the manager's current set and flies a copy of the reward icon to a counter.
 * The reward is credited when the tween ends, but the task is marked collected at once.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DailyTaskUI : MonoBehaviour
{
    public GameObject _collectButton;
    public GameObject _tickImage;
    public GameObject rewardTextObj;

    public Text _descriptionText;
    public Text _progressText;
    public Text _rewardValueText;
    public Image _progressBar;
    public Image _rewardImage;
    public Sprite _gems;
    public Sprite _coins;
    public Sprite [] _boosts;
    public MainMenuUI mainMenuUI;
    public Transform _coinPos;
    public Transform _gemPos;
    public Transform _boostPos;
    
    /// <summary>
    /// Codes other than 4 and 5 index _boosts directly, so codes 0 to 3 need four boost sprites.
    /// </summary>
    public void SetTaskUI( int progress, int total, string description, int rewardQuantity, bool isCompleted=false, bool isCollected=false, int rewardType=4   )//4 for gems 5 for coins 0 1 2 3 for boosts
    {

        _rewardValueText.text = rewardQuantity.ToString();        

        if (rewardType == 4)
        {
            _rewardImage.sprite = _gems;
            _rewardImage.SetNativeSize();
        }
        else if (rewardType == 5)
        {
            _rewardImage.sprite = _coins;
            _rewardImage.SetNativeSize();
        }
        else
        {
            _rewardImage.sprite = _boosts[rewardType];
            _rewardImage.SetNativeSize();
        }

       

        // An existing description is kept. The manager clears it on a day change, so the new text
        // gets written.
        if (_descriptionText.text == "")
        {
            _descriptionText.text = description;
        }

       

        // Clamped so the bar and the label stop at the target. For example, 12 of 10 shows "10 /
        // 10" with a full bar.
        if (progress > total)
        {
            progress = total;
        }
        _progressBar.fillAmount = (float)progress / total;
       
        _progressText.text = progress + " / " + total;

        // Completed and not collected shows the collect button; completed and collected shows the
        // tick; otherwise the reward value stays visible.
        if (isCompleted)
        {
            rewardTextObj.SetActive(false);
            if (!isCollected)
            {
                _collectButton.SetActive(true);
                _tickImage.SetActive(false);
               
            }
            else
            {
                _collectButton.SetActive(false);
                _tickImage.SetActive(true);


            }
        }
        else
        {
            _collectButton.SetActive(false);
            _tickImage.SetActive(false);
            rewardTextObj.SetActive(true);

        }

    }


    /// <summary>
    /// taskNo is 1, 2 or 3 and matches the panel's task; any other value leaves task null.
    /// </summary>
    public void CollectReward(int taskNo)
    {
        DailyTask task;

        switch (taskNo)
        {
            case 1:
                 task = DailyTaskManager._instance._todaysTasks._task1;
                 break;
            case 2:
                task = DailyTaskManager._instance._todaysTasks._task2;
                break;
            case 3:
                task = DailyTaskManager._instance._todaysTasks._task3;
                break;
            default:
                task = null;
                break;

        }

        // A temporary icon is created under this panel, at the reward image's position and with
        // the same sprite, so it can be animated toward a counter.
        GameObject gameObj = new GameObject();

        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.itemUnlockSound(1f);
        gameObj.transform.SetParent(this.transform);
        gameObj.transform.localScale = Vector3.one;
        gameObj.transform.position = _rewardImage.transform.position;
        gameObj.AddComponent<Image>().sprite = _rewardImage.sprite;
        gameObj.GetComponent<Image>().SetNativeSize();
        gameObj.AddComponent<Canvas>().sortingLayerID = 10;


        if (task._rewardModel._rType == RewardModel.RewardType.Coins)
        {
            // DOTween moves the icon over one second. The reward is credited and the icon
            // destroyed only in OnComplete.
            gameObj.transform.DOMove(_coinPos.position, 1f).OnComplete(() =>
            {
                SoundManager._instance.coinsAddSound(1f);
                // Assigning to this property adds the reward amount to the total in ItemsEconomy;
                // that is why boosts pass 1.
                ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = task._rewardModel._quantity;
                mainMenuUI.showCoins();
                Destroy(gameObj);
            });
        }
        else if(task._rewardModel._rType == RewardModel.RewardType.Gems)
        {
            gameObj.transform.DOMove(_gemPos.position, 1f).OnComplete(() =>
            {
                SoundManager._instance.coinsAddSound(1f);
                ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = task._rewardModel._quantity;
                mainMenuUI.showGems();
                Destroy(gameObj);
            });
        }
        else
        {
            // Boosts also fly to the gem counter position, and each adds one of the matching
            // boost.
            gameObj.transform.DOMove(_gemPos.position, 1f).OnComplete(() =>
            {
                SoundManager._instance.coinsAddSound(1f);
                
                if (task._rewardModel._bType == RewardModel.BoostType.NoBurn)
                {
                    ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 1;
                }
                else if (task._rewardModel._bType == RewardModel.BoostType.IntantCook)
                {
                    ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 1;
                }
                else if (task._rewardModel._bType == RewardModel.BoostType.DoubleCoins)
                {
                    ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 1;
                }
                else if (task._rewardModel._bType == RewardModel.BoostType.CustomersNoAngry)
                {
                    ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 1;
                }
                Destroy(gameObj);
            });



        }


        // The collected flag is saved before the tween ends. Its key is the type name, the day and
        // the CollectedReward suffix, which is the key DeletingPrefs removes for the previous day.
        PlayerPrefs.SetInt(task._taskModel._tType.ToString() + DailyTaskManager._instance._day + GameConstants.CollectedReward, 1);
        _tickImage.SetActive(true);
        _collectButton.SetActive(false);
        rewardTextObj.SetActive(false);
    }
}
