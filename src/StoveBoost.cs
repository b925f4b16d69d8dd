/*
 * Sets up the no-burn boost button and switches the boost on and off. Start reads the stock from
 * ItemsEconomy, unlocks the button only when the PlayerPrefs flag for level 3 is 1, and points the
 * tutorial hand at it the first time it is unlocked. Switching on writes the autoOfStoves flag and
 * spends one boost; switching off writes the flag back to 0.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The no-burn boost: while on, cooked items never burn on the stoves (PowerUp reads the
/// autoOfStoves flag in the level). It unlocks once level 3 is reached.
/// </summary>
public class StoveBoost : Boosts {

    void Start () {
        priceOfBoost = 10;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN;
        // With none left the label shows "+", and a tap then goes to boostsManager.clickOnBoosts
        // instead of spending a boost.
        if (numberOfBoostsAvailable == 0) {
            textForNumberOfBoosts.text = "+";
        } else {
            textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString ();
        }
        if (PlayerPrefs.GetInt (GameConstants.levelNumber + "3", 0) == 1) {
            // noBurnBoostFirstUse is set before the hand is shown, so the hand points here on one
            // run only; isFirstTry is later handed to clickOnBoosts.
            if (PlayerPrefs.GetInt (GameConstants.noBurnBoostFirstUse, 0) == 0) {
                PlayerPrefs.SetInt (GameConstants.noBurnBoostFirstUse, 1);
                Tutorial.instance.MoveHandOnPositionAndClick (gameObject);
                isFirstTry = true;
            } else {
                isFirstTry = false;
            }
            transform.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
            transform.GetComponent<Image> ().sprite = changeImage;
            unlocked = true;
            transform.GetChild (1).gameObject.SetActive (true);
        } else {
            unlocked = false;
        }

        // In a level (gameManager set) a flag still at 1 switches the boost on again without
        // spending another boost; with no gameManager the flag is cleared.
        if (boostsManager.gameManager != null) {
            if (PlayerPrefs.GetInt (GameConstants.autoOfStoves, 0) == 1) {
                boostItemCommon ();
            }
        } else {
            PlayerPrefs.SetInt (GameConstants.autoOfStoves, 0);
        }
    }

    public override void SetBoostValues () {
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN;
    }

    public override void clickOnBoost () {
        SoundManager._instance.buttonSound (1);
        Tutorial.instance.offTutorial ();
        // While isBuy is set, a tap switches the boost off instead.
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
        PlayerPrefs.SetInt (GameConstants.autoOfStoves, 1);
        ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_NO_BURN (1);
        boostItemCommon ();
    }
    public override void unBoostItem () {
        // The stock is set to exactly 1, whatever it held before.
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 1;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN;
        PlayerPrefs.SetInt (GameConstants.autoOfStoves, 0);
        unBoostItemCommon ();
    }

}
