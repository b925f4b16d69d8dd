/*
 * Runs the upgrade shop. Start loads saved special offers from a file, applies each offer's price
 * factor to the matching item and attaches a countdown label. Tapping an item stores it in
 * upgradeItemForRequest, fills the confirm dialog and records in okStatus whether the coins
 * suffice (1) or fall short (2). clickOnOkButton then either pays and upgrades or opens the shop,
 * so it depends on that earlier tap. Helper methods compare every item against the current coin
 * total for the upgrade button and badges. updateAchievementData keeps per-table upgrade counters
 * in PlayerPrefs that drive achievement 10.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeItemsManager : MonoBehaviour
{
    [Header("Managers")]
    public LevelManager levelManager;

    [Header("Scripts")]
    public UpgradeItems[] upgradeItems;

    [Header("GameObjects")]
    public GameObject unlockItemDialogue;
    public GameObject infoDialogue;
    public GameObject dialogueInformationPart;
    public GameObject quatityInformationPart;
    public GameObject advantageInformationPart;

    public GameObject upgradeItemForRequest;
    public GameObject[] upgradeWindows;
    public GameObject[] allRackWindows;
    public GameObject[] arrows;

    public GameObject shop;

    [Header("UI Stuff")]
    public Text textOfInformation;
    public Image[] quantityImageOfDialogue;
    public Image[] advatageImageOfDialogue;
    public Image coinImageForShop;

    public Text[] textQuantityOfDialogue;
    public Text[] textAdvantageOfDialogue;
    public Text infoDialogueText;

    public int totalCoins;
    public int upgradeReqCoins;
    public int moreCoinsRequired;
    public int okStatus;

    [Header("Prefab GOW")]
    public StoreUpgradeGOW _prefabGOW;

    void Start()
    {
        var content = mGameOfWhales.Instance.getStringFromFile(Application.persistentDataPath + "// SpecialOffers.txt");

        // An empty read leaves GowOffers as it already was, so the loop below matches against
        // whatever list is held.
        if (content != "")
        {
            mGameOfWhales.Instance.GowOffers = JsonHelper.FromJson<SpecialOffer>(content);
        }

        foreach (var item in upgradeItems)
        {
            // Offers are matched by comparing the offer's product with the item GameObject's name;
            // if several match, the first one is used.
            SpecialOffer offer = mGameOfWhales.Instance.GowOffers.Find(t => t.product == item.name);


            if (offer != null)
            {

                // The factor and the item's price (its Start has not run yet) are set before
                // newPrice is read below, so the label shows the price after the offer is applied.
                item.priceFactor = offer.priceFactor;
                item.updateStatusOfUpgrade();

                StoreUpgradeGOW newText = Instantiate(_prefabGOW);
                newText.transform.SetParent(item.coinsInfoText.transform.parent);
                // SetParent keeps world placement by default, so the fixed local offset and the
                // reset to unit scale put the label beside the coins text whatever the parent's
                // scale.
                newText.transform.localPosition = new Vector3(100, -18, 0f);
                newText.transform.localScale = Vector3.one;

                newText._newPriceValue.text = item.newPrice.ToString();
                // The label counts down toward the offer's finishedTime.
                newText.StartTimer(offer.finishedTime);
                newText.gameObject.SetActive(true);

                Debug.Log("OfferName: " + offer.product);
            }
        }
    }
    /// <summary>
    /// Each item's status is refreshed before it is read, and the loop returns false at the first
    /// unfinished item; an empty array returns true.
    /// </summary>
    public bool checkIsAllItemsUpgraded()
    {
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            upgradeItems[i].updateStatusOfUpgrade();

            if (!upgradeItems[i].isUpgradedComplete)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Checks each item against priceOfUpgrade, not the newPrice used when an item is tapped, and
    /// does not refresh status first; the first affordable unfinished item returns true.
    /// </summary>
    public bool shouldUpgradeButtonShow()
    {
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
            if (totalCoins >= upgradeItems[i].priceOfUpgrade && !upgradeItems[i].isUpgradedComplete)
            {
                return true;
            }
        }
        return false;
    }
    public void upgradeAllITemStatus()
    {
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            upgradeItems[i].updateStatusOfUpgrade();
        }
    }
    /// <summary>
    /// Badges appear only after level 8, e.g. level 9 runs the loop and level 8 does nothing. Each
    /// item's last child acts as its badge and is shown only when the item is affordable, unlocked
    /// and not fully upgraded.
    /// </summary>
    public void recommendOption(UpgradeItems upgradeItem)
    {
        if (levelManager.levelNumber > 8)
        {
            for (int i = 0; i < upgradeItems.Length; i++)
            {
                totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
                if (totalCoins >= upgradeItems[i].priceOfUpgrade && !upgradeItems[i].isUpgradedComplete && upgradeItems[i].isUnlocked)
                {
                    upgradeItems[i].transform.GetChild(upgradeItems[i].transform.childCount - 1).gameObject.SetActive(true);
                }
                else
                {
                    upgradeItems[i].transform.GetChild(upgradeItems[i].transform.childCount - 1).gameObject.SetActive(false);
                }
            }
        }
    }
    public bool isAnyRecomendationAvailabe()
    {
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
            // Unlike the other checks, this one also requires the item's tableNumber to equal the
            // current gpNumber, so items on other tables never count.
            if (totalCoins >= upgradeItems[i].priceOfUpgrade && !upgradeItems[i].isUpgradedComplete && upgradeItems[i].isUnlocked && upgradeItems[i].tableNumber == ItemsEconomy.instance.gpNumber)
            {
                return true;
            }
        }
        return false;
    }
    public void clickOnItemForUpgrade(GameObject upgradedItem)
    {
        upgradeItemForRequest = upgradedItem;
        if (upgradeItemForRequest.GetComponent<UpgradeItems>().isUnlocked)
        {
            totalCoins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;

            // The price is captured here and later subtracted by clickOnOkButton, so a coin change
            // between the two calls is not re-checked.
            upgradeReqCoins = upgradedItem.GetComponent<UpgradeItems>().newPrice;

            if (upgradeReqCoins <= totalCoins)
            {
                commonInformationForUpgradedItem();
                okStatus = 1;
            }
            else
            {
                commonInformationForUpgradedItem();
                // The shortfall shown is price minus coins; for example, a price of 500 with 320
                // coins shows 180.
                moreCoinsRequired = (upgradeReqCoins - totalCoins);
                textOfInformation.text = moreCoinsRequired.ToString();
                dialogueInformationPart.SetActive(true);
                coinImageForShop.gameObject.SetActive(true);
                okStatus = 2;
            }

            // The parent is activated first, because a child cannot appear under an inactive
            // parent.
            unlockItemDialogue.transform.parent.gameObject.SetActive(true);
            unlockItemDialogue.SetActive(true);
            // The dialog grows to 1.2 scale over 0.2 s and then settles back to 1 over another 0.2
            // s.
            unlockItemDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() => unlockItemDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f));
        }
        else
        {
            // Locked items skip the purchase dialog and show the info dialog, whose message
            // includes the item's unlockLevelNumber.
            infoDialogueText.text = "请先解锁第 " + upgradeItemForRequest.GetComponent<UpgradeItems>().unlockLevelNumber + "关";
            infoDialogue.transform.parent.gameObject.SetActive(true);
            infoDialogue.SetActive(true);
            infoDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() => infoDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f));
        }
    }
    /// <summary>
    /// The hiding happens only after the two scale tweens finish. It also switches off the
    /// sub-parts that commonInformationForUpgradedItem and the short-coins branch turned on, so the
    /// next opening starts from a clean dialog.
    /// </summary>
    public void clickOnCrossButtn()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popDownSound(1f);
        unlockItemDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() => unlockItemDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
        {
            unlockItemDialogue.transform.parent.gameObject.SetActive(false);
            advantageInformationPart.SetActive(false);
            quatityInformationPart.SetActive(false);
            dialogueInformationPart.SetActive(false);
            coinImageForShop.gameObject.SetActive(false);
        }));
    }
    /// <summary>
    /// Starts closing the dialog at once; the tween runs on its own while the purchase steps below
    /// happen immediately.
    /// </summary>
    public void clickOnOkButton()
    {
        clickOnCrossButtn();
        // Only status 1 buys. Any other value opens the shop, including 0 when no item has been
        // tapped yet.
        if (okStatus == 1)
        {
            // Achievement 2 is completed on the first upgrade, and the status guard keeps later
            // upgrades from rewriting and re-saving it.
            if (achievementManager.instance.data.achievements[2].status < 2)
            {
                achievementManager.instance.data.achievements[2].status = 2;
                achievementManager.instance.data.achievements[2].bar_filling = 1;
                achievementManager.instance.saveData();
            }
            updateAchievementData();
            DailyTaskManager._instance.ItemUpgrades(1);
            SoundManager._instance.upgradeItemSound(1f);
            ItemsEconomy.instance.SUBTRACT_TOTAL_COINS_OF_GAME(upgradeReqCoins);
            levelManager.showCoins();
            // Hides the item's recommendation badge, its last child, because the item was just
            // paid for.
            upgradeItemForRequest.transform.GetChild(upgradeItemForRequest.transform.childCount - 1).gameObject.SetActive(false);
            upgradeItemForRequest.GetComponent<UpgradeItems>().upgradeClickedItem();


            var analytictData = new Dictionary<string, long>();
            // The level logged is unlockedNumber - 1, read after upgradeClickedItem has run. The
            // coins entry is negative to record spending.
            analytictData.Add(upgradeItemForRequest.name, (upgradeItemForRequest.GetComponent<UpgradeItems>().unlockedNumber - 1));
            analytictData.Add("coins", -upgradeReqCoins);
            GameOfWhales.Converting(analytictData, "ItemUpgrades");

            Debug.Log(upgradeItemForRequest.name + " " + (upgradeItemForRequest.GetComponent<UpgradeItems>().unlockedNumber - 1) + " time");
        }
        else
        {
            shop.transform.parent.gameObject.SetActive(true);
            shop.SetActive(true);
            shop.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() => shop.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f));
        }
    }
    /// <summary>
    /// Only gpNumber 0 to 3 increments a counter; any other value skips the increment but still
    /// runs the threshold checks. Missing keys read as 0.
    /// </summary>
    public void updateAchievementData()
    {
        if (ItemsEconomy.instance.gpNumber == 0)
        {
            PlayerPrefs.SetInt(GameConstants.table1UpgradeCounts, PlayerPrefs.GetInt(GameConstants.table1UpgradeCounts) + 1);
        }
        else if (ItemsEconomy.instance.gpNumber == 1)
        {
            PlayerPrefs.SetInt(GameConstants.table2UpgradeCounts, PlayerPrefs.GetInt(GameConstants.table2UpgradeCounts) + 1);
        }
        else if (ItemsEconomy.instance.gpNumber == 2)
        {
            PlayerPrefs.SetInt(GameConstants.table3UpgradeCounts, PlayerPrefs.GetInt(GameConstants.table3UpgradeCounts) + 1);
        }
        else if (ItemsEconomy.instance.gpNumber == 3)
        {
            PlayerPrefs.SetInt(GameConstants.table4UpgradeCounts, PlayerPrefs.GetInt(GameConstants.table4UpgradeCounts) + 1);
        }

        var table1Upgrades = PlayerPrefs.GetInt(GameConstants.table1UpgradeCounts);
        var table2Upgrades = PlayerPrefs.GetInt(GameConstants.table2UpgradeCounts);
        var table3Upgrades = PlayerPrefs.GetInt(GameConstants.table3UpgradeCounts);
        var table4Upgrades = PlayerPrefs.GetInt(GameConstants.table4UpgradeCounts);



        // The checks run in order, and each later match overwrites stage and bar. For example,
        // table counts of 30, 29, 10 and 0 fire the first two, which leaves stage 2, bar 0.5 and
        // two saves. Reaching 34 on the fourth table sets status 2, which stops all later updates.
        if (table1Upgrades >= 28 && achievementManager.instance.data.achievements[10].status < 2)
        {
            achievementManager.instance.data.achievements[10].status = 1;
            achievementManager.instance.data.achievements[10].stage = 1;
            achievementManager.instance.data.achievements[10].no_collection = 1;
            achievementManager.instance.data.achievements[10].bar_filling = 0.25f;
            achievementManager.instance.saveData();
        }
        if (table2Upgrades >= 28 && achievementManager.instance.data.achievements[10].status < 2)
        {
            achievementManager.instance.data.achievements[10].status = 1;
            achievementManager.instance.data.achievements[10].stage = 2;
            achievementManager.instance.data.achievements[10].no_collection = 1;
            achievementManager.instance.data.achievements[10].bar_filling = 0.5f;
            achievementManager.instance.saveData();
        }
        if (table3Upgrades >= 34 && achievementManager.instance.data.achievements[10].status < 2)
        {
            achievementManager.instance.data.achievements[10].status = 1;
            achievementManager.instance.data.achievements[10].stage = 3;
            achievementManager.instance.data.achievements[10].no_collection = 1;
            achievementManager.instance.data.achievements[10].bar_filling = 0.75f;
            achievementManager.instance.saveData();
        }
        if (table4Upgrades >= 34 && achievementManager.instance.data.achievements[10].status < 2)
        {
            achievementManager.instance.data.achievements[10].status = 2;
            achievementManager.instance.data.achievements[10].stage = 3;
            achievementManager.instance.data.achievements[10].no_collection = 1;
            achievementManager.instance.data.achievements[10].bar_filling = 1;
            achievementManager.instance.saveData();
        }
    }
    /// <summary>
    /// Each section is filled only when the item's array is non-empty. Indexes 0 and 1 are read, so
    /// a non-empty array needs at least two sprites. Only the advantage icons are resized to their
    /// native size.
    /// </summary>
    public void commonInformationForUpgradedItem()
    {
        if (upgradeItemForRequest.GetComponent<UpgradeItems>().quantityImage.Length != 0)
        {
            quatityInformationPart.SetActive(true);
            quantityImageOfDialogue[0].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityImage[0];
            quantityImageOfDialogue[1].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityImage[1];

            textQuantityOfDialogue[0].text = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityFrom.ToString();
            textQuantityOfDialogue[1].text = upgradeItemForRequest.GetComponent<UpgradeItems>().quantityTo.ToString();
        }

        if (upgradeItemForRequest.GetComponent<UpgradeItems>().advantageImage.Length != 0)
        {
            advantageInformationPart.SetActive(true);
            advatageImageOfDialogue[0].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageImage[0];
            advatageImageOfDialogue[0].SetNativeSize();

            advatageImageOfDialogue[1].sprite = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageImage[1];
            advatageImageOfDialogue[1].SetNativeSize();

            textAdvantageOfDialogue[0].text = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageFrom.ToString();
            textAdvantageOfDialogue[1].text = upgradeItemForRequest.GetComponent<UpgradeItems>().advantageTo.ToString();
        }
    }
    /// <summary>
    /// Hides this manager's own GameObject along with every upgrade window.
    /// </summary>
    public void clickOnContineuButton()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popDownSound(1f);
        this.gameObject.SetActive(false);
        for (int i = 0; i < upgradeWindows.Length; i++)
        {
            upgradeWindows[i].SetActive(false);
        }
    }
    /// <summary>
    /// Refreshes every item's status in array order, the same work upgradeAllITemStatus does.
    /// </summary>
    public void updateAllUpgrades()
    {
        for (int i = 0; i < upgradeItems.Length; i++)
        {
            upgradeItems[i].updateStatusOfUpgrade();
        }
    }
    /// <summary>
    /// Disabling each arrow's Animator freezes its hint animation once the player has switched
    /// racks.
    /// </summary>
    public void clickOnChangeRack(GameObject window)
    {
        for (int i = 0; i < arrows.Length; i++)
        {
            arrows[i].GetComponent<Animator>().enabled = false;
        }
        SoundManager._instance.itemTapSound(1f);
        // All racks are hidden before the chosen one is shown, so the chosen window stays visible
        // even if it is in allRackWindows.
        for (int i = 0; i < allRackWindows.Length; i++)
        {
            allRackWindows[i].SetActive(false);
        }
        window.SetActive(true);
    }
}
