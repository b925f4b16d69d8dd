/*
 * Controls the double-coins boost button. Start loads the stock from ItemsEconomy and unlocks the
 * button through a level-keyed PlayerPrefs flag. It plays the first-use tutorial hand once and,
 * inside a game scene, re-applies a boost saved as active. A click cancels an active boost and
 * refunds its unit. Otherwise it spends one unit, or passes the button to boostsManager when none
 * are left; a locked button shows its unlock requirement.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleCoinsBoost : Boosts
{
    void Start()
    {
        priceOfBoost = 10;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS;
        if (numberOfBoostsAvailable == 0) textForNumberOfBoosts.text = "+";
        else textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString();

        // The key is GameConstants.levelNumber followed by "6", joined as text; a stored 1 unlocks
        // the button.
        if (PlayerPrefs.GetInt((GameConstants.levelNumber) + 6.ToString(), 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.doubleCoinsBoostFirstUse, 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.doubleCoinsBoostFirstUse, 1);
                isFirstTry = true;
                Tutorial.instance.MoveHandOnPositionAndClick(gameObject);
            }
            else isFirstTry = false;
            transform.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            transform.GetComponent<Image>().sprite = changeImage;
            unlocked = true;
            transform.GetChild(1).gameObject.SetActive(true);
        }

        else unlocked = false;

        // Without a gameManager, the saved active flag is cleared. With one, a boost saved as
        // active is applied again without spending stock.
        if (boostsManager.gameManager != null)
        {
            if (PlayerPrefs.GetInt(GameConstants.doubleCoins, 0) == 1) boostItemCommon();
        }
        else PlayerPrefs.SetInt(GameConstants.doubleCoins, 0);
    }

    public override void SetBoostValues()
    {
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS;
    }
    public override void clickOnBoost()
    {
        SoundManager._instance.buttonSound(1f);
        Tutorial.instance.offTutorial();
        // isBuy marks the boost as active, so a click on an active boost cancels it.
        if (isBuy != true)
        {
            if (unlocked == true)
            {
                if (numberOfBoostsAvailable > 0) boostItem();
                else boostsManager.clickOnBoosts(gameObject, isFirstTry);
            }
            else
            {
                Debug.Log(unlockReqString);
                boostsManager.showInformation(unlockReqString);
            }
        }
        else unBoostItem();
    }

    public override void boostItem()
    {
        // Saving the active flag lets the next game scene's Start apply the boost again.
        PlayerPrefs.SetInt(GameConstants.doubleCoins, 1);
        ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_DOUBLE_COINS(1);
        boostItemCommon();
    }

    public override void unBoostItem()
    {
        // Cancelling refunds one unit onto the current count (the setter adds the amount).
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 1;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS;
        PlayerPrefs.SetInt(GameConstants.doubleCoins, 0);
        unBoostItemCommon();
    }

    public int getPriceOfBoost()
    {
        // The price comes from the remote value "DoubleCoinsBoostPrice", not from priceOfBoost.
        return RemoteValues.Instance.getRemoteValue("DoubleCoinsBoostPrice");
    }
}
