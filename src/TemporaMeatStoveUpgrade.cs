/*
 * Runs the tempura meat stove upgrade, unlocked by the level-160 flag. Each of its two buyable
 * stages cuts the cooking timer by 1 and lengthens the burning timer by 3. updateStatusOfUpgrade
 * reads the unlockTemporaMeatStoves flags to set the price, the preview values and the stage.
 * changeStatusOfUpgradeItem then updates the button sprite, the price label and the button state,
 * and notifies the manager. upgradeClickedItem writes the next flag and changes both timers before
 * refreshing.
 */
using UnityEngine;
using UnityEngine.UI;

public class TemporaMeatStoveUpgrade : UpgradeItems
{
    private void Start() {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade() {
        // Until this flag is nonzero the item shows the locked box, and every stage check below is
        // skipped.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 160, 0) == 0) {
            unlockLevelNumber = 161;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else {
            isUnlocked = true;
        }
        if (isUnlocked) {
            // These are not exclusive branches; the last matching check wins. Flag +1 moves the
            // item to stage 2 at 13700, and flag +2 marks it finished.
            if (PlayerPrefs.GetInt(GameConstants.unlockTemporaMeatStoves + 0, 0) == 0) {
                unlockedNumber = 1;
                priceOfUpgrade = 4300;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_TEMPORA_MEAT_STOVE;
                advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_TEMPORA_MEAT_STOVE - 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 2;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.unlockTemporaMeatStoves + 1, 0) == 1) {
                unlockedNumber = 2;
                priceOfUpgrade = 13700;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_TEMPORA_MEAT_STOVE;
                advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_TEMPORA_MEAT_STOVE - 1;
                effectFactor = 1;
                quantityFrom = 2;
                quantityTo = 3;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.unlockTemporaMeatStoves + 2, 0) == 1) {
                unlockedNumber = 3;
                priceOfUpgrade = 300;
                changeStatusOfUpgradeItem(true);
            }
        }
    }
    private void changeStatusOfUpgradeItem(bool status) {
        if (isUnlocked) {
            // Indexes 0 to 2 by stage, so upgradeImages needs three sprites.
            GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];

           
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
        // Needs at least one child object, since GetChild(-1) throws.
        transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
        
        PlayerPrefs.SetInt(GameConstants.unlockTemporaMeatStoves + unlockedNumber, 1);
        ItemsEconomy.instance.TIMER_OF_COOKING_TEMPORA_MEAT_STOVE -= effectFactor;
        // With effectFactor 1 the burning timer grows by 3, for example 10 to 13, while the
        // cooking timer drops by 1.
        ItemsEconomy.instance.TIMER_OF_BURNING_TEMPORA_MEAT_STOVE += effectFactor + 2;
        updateStatusOfUpgrade();
    }
}
