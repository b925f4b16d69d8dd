/*
 * Implements the instant-cook boost button. Start loads the owned count, shows "+" when it is
 * zero, and unlocks the button when the levelNumber + "4" PlayerPrefs key holds 1. A click uses an
 * owned boost, opens the boost manager's buy flow when none are left, shows the unlock requirement
 * while locked, or refunds an active boost. The instantOfStoves flag marks an active boost; Start
 * reapplies it when the boost manager has a gameManager and clears it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoveInstantBoost : Boosts {

    void Start () {
        priceOfBoost = 10;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK;
        if (numberOfBoostsAvailable == 0) {
            textForNumberOfBoosts.text = "+";
        } else {
            textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString ();
        }
        if (PlayerPrefs.GetInt (GameConstants.levelNumber + "4", 0) == 1) {
            // The first-use flag is saved before the tutorial hand runs, so the hand appears only
            // once; isFirstTry is then passed to the buy flow.
            if (PlayerPrefs.GetInt (GameConstants.instantCookBoostFirstUse, 0) == 0) {
                PlayerPrefs.SetInt (GameConstants.instantCookBoostFirstUse, 1);
                Tutorial.instance.MoveHandOnPositionAndClick (gameObject);
                isFirstTry = true;
            } else {
                isFirstTry = false;
            }
            transform.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
            transform.GetComponent<Image> ().sprite = changeImage;
            unlocked = true;
            // Child index 1 is activated on unlock, so the prefab's child order must keep that
            // object in that slot.
            transform.GetChild (1).gameObject.SetActive (true);
        } else {
            unlocked = false;
        }

        if (boostsManager.gameManager != null) {
            if (PlayerPrefs.GetInt (GameConstants.instantOfStoves, 0) == 1) {
                boostItemCommon ();
            }
        } else {
            PlayerPrefs.SetInt (GameConstants.instantOfStoves, 0);
        }
    }

    public override void SetBoostValues () {
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK;
    }

    public override void clickOnBoost () {
        SoundManager._instance.buttonSound (1);
        Tutorial.instance.offTutorial ();
        if (!isBuy) {
            if (unlocked) {
                if (numberOfBoostsAvailable > 0) {
                    boostItem ();
                } else {
                    boostsManager.clickOnBoosts (this.gameObject, isFirstTry);
                }
            } else {
                Debug.Log (unlockReqString);
                boostsManager.showInformation (unlockReqString);
            }
        } else {
            unBoostItem ();
        }
    }

    public override void boostItem () {
        PlayerPrefs.SetInt (GameConstants.instantOfStoves, 1);
        ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_INSTANT_COOK (1);
        boostItemCommon ();
    }
    public override void unBoostItem () {
        // Assigns 1 through the SET_GET property, then re-reads the stored total instead of
        // assuming the result.
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 1;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK;
        PlayerPrefs.SetInt (GameConstants.instantOfStoves, 0);
        unBoostItemCommon ();
    }

    public int getPriceOfBoost()
    {
        // Reads the remote price and ignores the priceOfBoost field that Start sets to 10.
        return RemoteValues.Instance.getRemoteValue("StoveInstantBoostPrice");
    }
}
