/*
 * Runs the sweet strawberry maker upgrade, which shortens the making timer over three stages once
 * the level-160 flag is set. updateStatusOfUpgrade works out the stage from saved flags.
 * changeStatusOfUpgradeItem then shows the stage sprite, asks ProductsGame to reload its sprites
 * and reports to the manager. A purchase hides the last child, saves the stage flag, bumps a
 * separate making count, cuts the timer and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SweetStrawberryMakerUpgrade : UpgradeItems
{
    public SweetStrawberryCoinsUpgrade sweetStrawberryCoinsUpgrade;
    public Sprite upgradedSweetCup;
    public Sprite[] upgradedSweetCupImages;
    private void Start() {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade() {
        // Locked until the flag keyed by the levelNumber string plus "160" is nonzero; the unlock
        // level it records is 161.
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
            // Later checks overwrite earlier ones. With flag +1 set the item shows stage 2 at
            // 14000, and with +2 set it is finished. Each buyable stage cuts the timer by 1, for
            // example 6 to 5, while the shown quantity goes 1 to 2, then 2 to 3.
            if (PlayerPrefs.GetInt(GameConstants.upgradeSweetStrawberryMaking + 0, 0) == 0) {
                unlockedNumber = 1;
                priceOfUpgrade = 4300;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_SWEET_STRAWBERRY;
                advantageTo = ItemsEconomy.instance.TIMER_OF_SWEET_STRAWBERRY - 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 2;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.upgradeSweetStrawberryMaking + 1, 0) == 1) {
                unlockedNumber = 2;
                priceOfUpgrade = 14000;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_SWEET_STRAWBERRY;
                advantageTo = ItemsEconomy.instance.TIMER_OF_SWEET_STRAWBERRY - 1;
                effectFactor = 1;
                quantityFrom = 2;
                quantityTo = 3;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.upgradeSweetStrawberryMaking + 2, 0) == 1) {
                unlockedNumber = 3;
                priceOfUpgrade = 300;
                changeStatusOfUpgradeItem(true);
            }
        }
    }
    private void changeStatusOfUpgradeItem(bool status) {
        if (isUnlocked) {
            // unlockedNumber runs 1 to 3, so upgradeImages needs three sprites.
            GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // Called on every refresh of an unlocked item, before the price or finished state is
            // shown.
            ProductsGame.instance.loadSprites();
            if (status) {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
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
        // Needs at least one child, since GetChild(-1) throws.
        transform.GetChild(transform.childCount -1).gameObject.SetActive(false);
        PlayerPrefs.SetInt(GameConstants.upgradeSweetStrawberryMaking + unlockedNumber, 1);
        // The count defaults to 1, so the first purchase stores 2.
        PlayerPrefs.SetInt(GameConstants.upgradeStrawberryMakingCount, PlayerPrefs.GetInt(GameConstants.upgradeStrawberryMakingCount,1)+1);
        // effectFactor is 1 at both buyable stages, so the timer drops by one per purchase.
        ItemsEconomy.instance.TIMER_OF_SWEET_STRAWBERRY -= effectFactor;
        updateStatusOfUpgrade();
    }
}
