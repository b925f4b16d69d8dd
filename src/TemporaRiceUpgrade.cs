/*
 * Runs the tempura rice upgrade, which raises the rice price by 2 at each of two buyable stages
 * once the level-160 flag is set. updateStatusOfUpgrade picks the stage from the
 * TemporaRiceUpgraded flags. changeStatusOfUpgradeItem then sets the button sprite and
 * ProductsGame's rice order sprite, shows the price or the finished mark, reloads ProductsGame's
 * sprites and notifies the manager. A purchase saves the flag, raises the price and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class TemporaRiceUpgrade : UpgradeItems
{
    /// <summary>
    /// Order sprites for ProductsGame.temporaRice, indexed by stage minus one, so three entries are
    /// needed.
    /// </summary>
    public Sprite[] upgradeOrderImages;
    private void Start() {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade() {
       // Locked while this flag reads 0; the unlock level it records is 161.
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
            // Later checks overwrite earlier ones. Stage 1 costs 3100, flag +1 gives stage 2 at
            // 14500, and flag +2 gives the finished stage with price 1100 hidden.
            if (PlayerPrefs.GetInt(GameConstants.TemporaRiceUpgraded + 0, 0) == 0) {
                unlockedNumber = 1;
                priceOfUpgrade = 3100;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_TEMPORA_RICE;
                advantageTo = ItemsEconomy.instance.PRICE_OF_TEMPORA_RICE +2;
                quantityFrom = 1;
                quantityTo = 1;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.TemporaRiceUpgraded + 1, 0) == 1) {
                unlockedNumber = 2;
                priceOfUpgrade = 14500;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_TEMPORA_RICE;
                advantageTo = ItemsEconomy.instance.PRICE_OF_TEMPORA_RICE + 2;
                quantityFrom = 1;
                quantityTo = 1;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.TemporaRiceUpgraded + 2, 0) == 1) {
                unlockedNumber = 3;
                priceOfUpgrade = 1100;
                changeStatusOfUpgradeItem(true);
            }
        }
    }
    private void changeStatusOfUpgradeItem(bool status) {
        if (isUnlocked) {
            GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // Set before the finished check, so the finished stage also passes its order sprite.
            ProductsGame.instance.temporaRice = upgradeOrderImages[unlockedNumber - 1];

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
            // Runs after the rice sprite above is assigned, on every refresh of an unlocked item.
            ProductsGame.instance.loadSprites();
            upgradeItemsManager.recommendOption(this);
        }
    }

    public override void upgradeClickedItem() {

        // From stage 1 this writes flag +1, which the refresh turns into stage 2.
        PlayerPrefs.SetInt(GameConstants.TemporaRiceUpgraded + unlockedNumber, 1);
        // Example: a price of 8 becomes 10; the property saves the new price.
        ItemsEconomy.instance.PRICE_OF_TEMPORA_RICE += effectFactor;
        updateStatusOfUpgrade();
    }
}
