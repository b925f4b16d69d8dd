/*
 * Drives one upgrade tile that raises the cake price, using PlayerPrefs flags to choose which
 * stage is shown and what it costs. updateStatusOfUpgrade keeps the tile boxed until the level
 * flag is set. Otherwise it checks the per-stage flags in order, so the last stage that matches
 * sets the values. changeStatusOfUpgradeItem turns the chosen stage into sprite, price text and
 * button state, and reports to the upgrade manager. upgradeClickedItem applies the bonus, stores
 * the bought stage and runs the status check again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class CakeCoinsUpgrade : UpgradeItems
{
    // Start is called before the first frame update
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // The key is GameConstants.levelNumber + 1; while it reads 0 or is missing, the tile shows
        // the box sprite with no price.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 1, 0) == 0)
        {
            unlockLevelNumber = 1;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else
        {
            isUnlocked = true;
            // These three checks are not exclusive. A later block that matches overwrites the
            // values set by an earlier one.
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeCakeMaker + "0", 0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 600;

                //Special Variables Assignment
                advantageFrom = ItemsEconomy.instance.PRICE_OF_CAKE;
                advantageTo = ItemsEconomy.instance.PRICE_OF_CAKE + 2;
                effectFactor = 2;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeCakeMaker + "1", 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 900;

                //Special Variables Assignment
                advantageFrom = ItemsEconomy.instance.PRICE_OF_CAKE;
                advantageTo = ItemsEconomy.instance.PRICE_OF_CAKE + 2;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeCakeMaker + "2", 0) == 1)
            {
                // Stage 3 means every purchase is done; passing true hides the price and disables
                // the button.
                unlockedNumber = 3;
                priceOfUpgrade = 200;
                changeStatusOfUpgradeItem(true);
            }
        }

    }
    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // upgradeImages is indexed by unlockedNumber - 1, so stage 3 needs at least three
            // sprites.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                GetComponent<Button>().enabled = false;
                isUpgradedComplete = true;
            }
            else
            {
                priceInfo.SetActive(true);
                finishUpgradeImage.gameObject.SetActive(false);
                coinsInfoText.gameObject.SetActive(true);
                coinsInfoText.text = priceOfUpgrade.ToString();
                isUpgradedComplete = false;
            }
            upgradeItemsManager.recommendOption(this);
        }
    }

    public void changeGlassUpgradeImages(Sprite glass)
    {
        transform.GetComponent<Image>().sprite = glass;

        // Every entry is overwritten, so the updateStatusOfUpgrade call that follows keeps the
        // glass sprite whatever stage it lands on.
        for (int i = 0; i < upgradeImages.Length; i++)
        {
            upgradeImages[i] = glass;

        }
        updateStatusOfUpgrade();
    }

    public override void upgradeClickedItem()
    {
        // effectFactor is 2 in both buyable stages, so each purchase adds 2 to PRICE_OF_CAKE.
        ItemsEconomy.instance.PRICE_OF_CAKE+=effectFactor;
        // The key suffix is the stage being bought. Buying at stage 1 writes "1", so the next
        // update shows stage 2 at 900; buying at stage 2 writes "2" and the tile shows complete.
        PlayerPrefs.SetInt(GameConstants.coinsUpgraded + GameConstants.upgradeCakeMaker + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }

}
