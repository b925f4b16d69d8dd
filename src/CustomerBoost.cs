/*
 * Controls the no-angry-customer boost button. Start reads the stock from ItemsEconomy and unlocks
 * the button when a level-keyed PlayerPrefs flag is 1. It shows the first-use tutorial once and,
 * in a game scene, re-applies a boost saved as active. Clicks toggle the boost. An inactive boost
 * is activated from stock, or handed to boostsManager when the stock is empty; an active one is
 * cancelled and its unit returned.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomerBoost : Boosts
{
    void Start()
    {
        priceOfBoost = 10;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY;
        // An empty stock shows "+" instead of 0.
        if (numberOfBoostsAvailable == 0) textForNumberOfBoosts.text = "+";
        else textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString();

        // The key is GameConstants.levelNumber followed by "5", joined as text; a stored 1 unlocks
        // the button.
        if (PlayerPrefs.GetInt((GameConstants.levelNumber) + 5.ToString(), 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.noAngryCustomerBoostFirstUse, 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.noAngryCustomerBoostFirstUse, 1);
                Tutorial.instance.MoveHandOnPositionAndClick(gameObject);
                isFirstTry = true;
            }
            else isFirstTry = false;
            transform.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
            transform.GetComponent<Image>().sprite = changeImage;
            transform.GetChild(1).gameObject.SetActive(true);
            unlocked = true;
        }

        else unlocked = false;

        // Without a gameManager, the saved active flag is cleared. With one, a boost saved as
        // active is applied again without spending stock.
        if (boostsManager.gameManager != null)
        {
            if (PlayerPrefs.GetInt(GameConstants.autoOfCustomer, 0) == 1) boostItemCommon();
        }
        else PlayerPrefs.SetInt(GameConstants.autoOfCustomer, 0);
    }

    public override void SetBoostValues()
    {
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY;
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
        PlayerPrefs.SetInt(GameConstants.autoOfCustomer, 1);
        ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_NO_CUSTOMER_ANGRY(1);
        boostItemCommon();
    }

    public override void unBoostItem()
    {
        // Cancelling adds the boost taken back to the stock (the setter adds the amount).
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 1;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY;
        PlayerPrefs.SetInt(GameConstants.autoOfCustomer, 0);
        unBoostItemCommon();
    }

    public int getPriceOfBoost()
    {
        return 0;
    }
}
