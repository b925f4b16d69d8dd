/*
 * Runs a three-stage upgrade that raises the sweet strawberry sale price by 2 per purchase.
 * updateStatusOfUpgrade reads saved PlayerPrefs flags to pick the current stage and its cost.
 * changeStatusOfUpgradeItem then redraws the button and the order sprite, and passes the item to
 * the manager's recommendOption. upgradeClickedItem raises the price, bumps a saved counter,
 * stores the stage flag and refreshes. The counter and the flags advance together, which keeps the
 * sprites in step with the stage.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SweetStrawberryCoinsUpgrade : UpgradeItems
{
    /// <summary>
    /// Order sprites copied into ProductsGame. They are indexed by the saved update counter, which
    /// reaches 0, 1 and 2 over the stages, so three entries are needed.
    /// </summary>
    public Sprite[] upgradeOrderImages;
    private void Start() {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade() {
        // The key is the levelNumber string with 1 appended. Until that flag is nonzero, the item
        // shows the locked box and its price stays hidden.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 1, 0) == 0) {
            unlockLevelNumber = 1;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else {
            isUnlocked = true;
        }
        if (isUnlocked) {
            // The three checks are not chained with else, so each later stage overwrites the
            // earlier one. With no flags the item is stage 1 at 3000. After the first purchase
            // flag +1 is set, and stage 2 at 15000 replaces it. After the second purchase flag +2
            // makes stage 3 final.
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeSweetStrawberryMaking + 0, 0) == 0) {
                unlockedNumber = 1;
                priceOfUpgrade = 3000;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_SWEET_STRAWBERRY;
                advantageTo = ItemsEconomy.instance.PRICE_OF_SWEET_STRAWBERRY + 2;
                effectFactor = 2;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeSweetStrawberryMaking + 1, 0) == 1) {
                unlockedNumber = 2;
                priceOfUpgrade = 15000;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_SWEET_STRAWBERRY;
                advantageTo = ItemsEconomy.instance.PRICE_OF_SWEET_STRAWBERRY + 2;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeSweetStrawberryMaking + 2, 0) == 1) {
                unlockedNumber = 3;
                // Final stage: the true argument hides the price and disables the button. The
                // effect fields keep their stage 2 values.
                priceOfUpgrade = 200;
                changeStatusOfUpgradeItem(true);
            }
        }
    }
    private void changeStatusOfUpgradeItem(bool status) {
        if (isUnlocked) {
            
            // Both arrays are indexed by the purchase counter, not by unlockedNumber, so each must
            // be longer than the counter's highest value.
            GetComponent<Image>().sprite = upgradeImages[PlayerPrefs.GetInt(GameConstants.sweetStrawberryUpdateCounter,0)];
            ProductsGame.instance.sweetStrawberry = upgradeOrderImages[PlayerPrefs.GetInt(GameConstants.sweetStrawberryUpdateCounter, 0)];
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
            // This call runs on every refresh of an unlocked item, including the finished stage.
            upgradeItemsManager.recommendOption(this);
        }
    }
    /// <summary>
    /// Puts one glass sprite into every stage slot, so whichever stage the refresh picks, the
    /// button shows that glass.
    /// </summary>
    public void changeGlassUpgradeImages(Sprite glass) {
        transform.GetComponent<Image>().sprite = glass;
        for(int count = 0; count < upgradeImages.Length; count++) {
            upgradeImages[count] = glass;
        }
        updateStatusOfUpgrade();
    }

    public override void upgradeClickedItem() {
        // Example: a dish price of 10 with effectFactor 2 becomes 12; the property saves the new
        // price.
        ItemsEconomy.instance.PRICE_OF_SWEET_STRAWBERRY += effectFactor;
        // The counter must be written before the refresh below, which reads it to choose sprites.
        // It defaults to 0, so the first purchase stores 1.
        PlayerPrefs.SetInt(GameConstants.sweetStrawberryUpdateCounter, PlayerPrefs.GetInt(GameConstants.sweetStrawberryUpdateCounter, 0) + 1);
            Debug.Log("updata value>>>>"+ PlayerPrefs.GetInt(GameConstants.sweetStrawberryUpdateCounter, 0));
        // Marks the stage just bought. From stage 1 this writes flag +1, which the refresh turns
        // into stage 2.
        PlayerPrefs.SetInt(GameConstants.coinsUpgraded + GameConstants.upgradeSweetStrawberryMaking + unlockedNumber, 1);

        updateStatusOfUpgrade();
    }
}
