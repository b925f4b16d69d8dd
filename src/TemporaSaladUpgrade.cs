/*
 * Runs the tempura salad upgrade, keyed as "brokely", which raises that dish's price by 1 at each
 * of two buyable stages once the level-165 flag is set. updateStatusOfUpgrade reads the
 * upgradeTemporaBrokely flags to choose the stage and its price. changeStatusOfUpgradeItem then
 * sets the button sprite and ProductsGame.temporaBrokely, shows the price or the finished state
 * and notifies the manager. A purchase saves the flag, raises the price and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class TemporaSaladUpgrade : UpgradeItems
{
    /// <summary>
    /// Order sprites for ProductsGame.temporaBrokely, indexed by stage minus one, so three entries
    /// are needed.
    /// </summary>
    public Sprite[] upgradeOrder0Images;
    private void Start() {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade() {
        // The key is the levelNumber string with "165" appended; the unlock level recorded is 166.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 165, 0) == 0) {
            unlockLevelNumber = 166;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else {
            isUnlocked = true;
        }
        if (isUnlocked) {
            // The last matching check wins. No flags gives stage 1 at 2800, flag +1 gives stage 2
            // at 12250, and flag +2 marks the item finished.
            if (PlayerPrefs.GetInt(GameConstants.upgradeTemporaBrokely + 0, 0) == 0) {
                unlockedNumber = 1;
                priceOfUpgrade = 2800;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_TEMPORA_BROKELY;
                advantageTo = ItemsEconomy.instance.PRICE_OF_TEMPORA_BROKELY + 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.upgradeTemporaBrokely + 1, 0) == 1) {
                unlockedNumber = 2;
                priceOfUpgrade = 12250;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_TEMPORA_BROKELY;
                advantageTo = ItemsEconomy.instance.PRICE_OF_TEMPORA_BROKELY + 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.upgradeTemporaBrokely + 2, 0) == 1) {
                unlockedNumber = 3;
                priceOfUpgrade = 1100;
                changeStatusOfUpgradeItem(true);
            }
        }
    }
    private void changeStatusOfUpgradeItem(bool status) {
        if (isUnlocked) {
            GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // Assigned before the finished check, so ProductsGame also gets the third sprite at
            // the last stage.
            ProductsGame.instance.temporaBrokely = upgradeOrder0Images[unlockedNumber - 1];
           
            if (status) {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                // A disabled Button ignores clicks, so the finished item cannot be bought again.
                GetComponent<Button>().enabled = false;
                isUpgradedComplete = true;
            }
            else {
                priceInfo.SetActive(true);
                finishUpgradeImage.gameObject.SetActive(false);
                coinsInfoText.gameObject.SetActive(true);
                coinsInfoText.text = priceOfUpgrade.ToString();
                isUpgradedComplete = false;
            }
            upgradeItemsManager.recommendOption(this);
        }
    }

    public override void upgradeClickedItem() {
        PlayerPrefs.SetInt(GameConstants.upgradeTemporaBrokely + unlockedNumber, 1);
        // Adds 1 per stage, for example 5 to 6.
        ItemsEconomy.instance.PRICE_OF_TEMPORA_BROKELY += effectFactor;
        updateStatusOfUpgrade();
    }

    private void loadOrderImages(int unlockNum) {
    }
}
