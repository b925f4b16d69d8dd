/*
 * Runs the tempura plates upgrade, which changes only the shown plate quantity over three stages
 * once the level-160 flag is set: 1 to 2, then 2 to 3. No price or timer changes here. A purchase
 * hides the last child, saves the stage flag and refreshes. The refresh picks the stage from the
 * unlockTemporaPlate flags and redraws the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class TemporaPlatesUpgrade : UpgradeItems
{
    private void Start() {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade() {
        // Until the flag keyed by the levelNumber string plus "160" is nonzero, the box sprite
        // shows and the stage checks are skipped.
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
            // These stages set no advantage or effectFactor values, so the base class keeps
            // whatever it held. The last matching check wins: 3900, then 14500, then finished.
            if (PlayerPrefs.GetInt(GameConstants.unlockTemporaPlate + 0, 0) == 0) {
                unlockedNumber = 1;
                priceOfUpgrade = 3900;
                quantityFrom = 1;
                quantityTo = 2;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.unlockTemporaPlate + 1, 0) == 1) {
                unlockedNumber = 2;
                priceOfUpgrade = 14500;
                quantityFrom = 2;
                quantityTo = 3;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.unlockTemporaPlate + 2, 0) == 1) {
                unlockedNumber = 3;
                priceOfUpgrade = 600;
                changeStatusOfUpgradeItem(true);
            }
        }
    }
    private void changeStatusOfUpgradeItem(bool status) {
        if (isUnlocked) {
            // unlockedNumber is 1 to 3 here, so upgradeImages needs three sprites.
            GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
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
        // Needs at least one child object, since GetChild(-1) throws.
        transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
        // From stage 1 this writes flag +1, which the refresh turns into stage 2.
        PlayerPrefs.SetInt(GameConstants.unlockTemporaPlate + unlockedNumber, 1);

        updateStatusOfUpgrade();
    }
}
