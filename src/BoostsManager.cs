/*
 * Runs the boost-purchase dialogue: Start applies any saved special-offer price factors to the
 * four Boosts, clickOnBoosts prices the chosen boost against the player's gems and opens the
 * dialogue, and clickOnOkButton either buys the boost or opens the shop. The outcome of
 * clickOnBoosts is kept in okStatus, boostsReqCoins, boostNumberSelected and boostedItem, so
 * clickOnOkButton only works correctly after clickOnBoosts has run for the same item. Each
 * dialogue open or close plays the same pulse: scale to 1.2 over 0.2 s, then back to 1 over 0.2 s.
 * The null checks on levelManager and gameManager hide and restore whichever of the target screen
 * or pause screen is present.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;

public class BoostsManager : MonoBehaviour
{
    [Header("Managers")]
    public LevelManager levelManager;
    public GameManager gameManager;

    [Header("Scripts")]
    public Boosts[] boosts;

    [Header("GameObjects")]
    public GameObject bootsDialogue, dialogueInformationPart, dialogueInformation, moreCoinsRequiredObject, shop, boostedItem, buyGemsButton, buyBoostButton, getFreeButton;

    [Header("UI")]
    public Text textForStatment;
    public Text textOfInformation, informationOfunlockItem, priceText;

    [Header("Other Variables")]
    public int totalGems, boostsReqCoins, moreCoinsRequired, okStatus;
    /// <summary>
    /// Boost number 1 to 4 of the item last opened; increaseBoostNumber and the analytics switch
    /// both map it to a boost kind.
    /// </summary>
    private int boostNumberSelected;

    // Use this for initialization
    void Start()
    {
        
        // Reads saved offers from a file under the persistent data path. Only non-empty text is
        // parsed and replaces GowOffers; otherwise the offers already held by the instance are
        // used.
        string offersJson = mGameOfWhales.Instance.getStringFromFile(Application.persistentDataPath + "// SpecialOffers.txt");
        if (offersJson != "")
        {
            mGameOfWhales.Instance.GowOffers = JsonHelper.FromJson<SpecialOffer>(offersJson);
        }

        // Each offer can change the priceFactor of one boost, so prices shown later in
        // clickOnBoosts already include the discount or markup.
        foreach (SpecialOffer sp in mGameOfWhales.Instance.GowOffers)
        {
            SettingBoostsOffers(sp);
        }

     

    }

    /// <summary>
    /// Opens the dialogue for one boost. With isFirstTry the boost is free and the tutorial hand
    /// points at the free button. Otherwise the price is compared with the current gem total to
    /// choose between the buy and buy-gems buttons.
    /// </summary>
    public void clickOnBoosts(GameObject boostItem, bool isFirstTry)
    {
        if (levelManager != null)
        {
            levelManager.hideTargetScreen();
        }

        if (gameManager != null)
        {
            gameManager.uiManager.hidePauseScreen();
        }

        boostedItem = boostItem;
        totalGems = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
        boostNumberSelected = boostItem.GetComponent<Boosts>().boostNumber;

        if (!isFirstTry)
        {
            // Price is priceOfBoost times priceFactor, cut toward zero by the int cast. For
            // example, 15 × 0.5 = 7.5 gives 7, and the same value is shown in priceText.
            boostsReqCoins = (int)(boostItem.GetComponent<Boosts>().priceOfBoost * boostItem.GetComponent<Boosts>().priceFactor);
            priceText.text = ((int)(boostItem.GetComponent<Boosts>().priceOfBoost * boostItem.GetComponent<Boosts>().priceFactor)).ToString();

            // An exact match is enough: a price of 75 with 75 gems is affordable.
            if (boostsReqCoins <= totalGems)
            {
                okStatus = 1;
                textOfInformation.text = "";

                priceText.gameObject.SetActive(true);
                moreCoinsRequiredObject.SetActive(false);
                buyGemsButton.SetActive(false);
                buyBoostButton.SetActive(true);
            }
            else
            {
                // do this for languages

                textForStatment.text = boostItem.GetComponent<Boosts>().textForStatemt + "";
                textForStatment.GetComponent<LocalizedText>().updateText();
                // Shortfall shown to the player. For example, a price of 75 with 30 gems shows 45.
                moreCoinsRequired = boostsReqCoins - totalGems;
                textOfInformation.text = moreCoinsRequired + "";

                moreCoinsRequiredObject.SetActive(true);
                buyGemsButton.SetActive(true);
                buyBoostButton.SetActive(false);
                okStatus = 2;
            }
        }

        else
        {
            // A free try sets boostsReqCoins to 0, so the later gem subtraction and the analytics
            // gem value are both zero.
            getFreeButton.SetActive(true);
			Tutorial.instance.MoveHandOnPositionAndClick(getFreeButton);
            okStatus = 1;
            boostsReqCoins = 0;
        }

        dialogueInformationPart.SetActive(true);
        textForStatment.text = boostItem.GetComponent<Boosts>().textForStatemt + "";
        textForStatment.GetComponent<LocalizedText>().updateText();
        bootsDialogue.transform.parent.gameObject.SetActive(true);
        bootsDialogue.SetActive(true);
        // The parent is activated first because the dialogue cannot be seen while its parent is
        // inactive.
        bootsDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            bootsDialogue.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        });
    }

    /// <summary>
    /// Closes the given dialogue without buying. The dialogue is hidden only when the two-step
    /// scale tween finishes, about 0.4 s later, and the target or pause screen is restored at that
    /// same point.
    /// </summary>
    public void clickOnCrossButtn(GameObject dialogue)
    {

        SoundManager._instance.buttonSound(1);
        SoundManager._instance.popDownSound(1);
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogue.transform.DOScale(new Vector3(1, 1, 1), 0.2f).OnComplete(() =>
            {
                dialogue.SetActive(false);
                dialogueInformationPart.SetActive(false);
                priceText.gameObject.SetActive(false);

                if (levelManager != null)
                {
                    levelManager.showTargetScreen();
                }

                if (gameManager != null)
                {
                    gameManager.uiManager.showPauseScreen();
                }
            });
        });

    }

    /// <summary>
    /// Shows the text that explains how to unlock an item. The tutorial is turned off first, and
    /// the text is run through LocalizedText after assignment so that the localized string replaces
    /// the raw one.
    /// </summary>
    public void showInformation(string unlockReqString)
    {
		Tutorial.instance.offTutorial ();

        if (levelManager != null)
        {
            levelManager.hideTargetScreen();
        }

        if (gameManager != null)
        {
            gameManager.uiManager.hidePauseScreen();
        }

        informationOfunlockItem.text = unlockReqString;
        informationOfunlockItem.GetComponent<LocalizedText>().updateText();

        dialogueInformation.transform.parent.gameObject.SetActive(true);
        dialogueInformation.SetActive(true);
        dialogueInformation.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            dialogueInformation.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
        });
    }

    /// <summary>
    /// Confirms the dialogue. The closing tween starts first, but the purchase or shop logic below
    /// runs at once and does not wait for it to finish.
    /// </summary>
    public void clickOnOkButton()
    {

		Tutorial.instance.offTutorial ();

        bootsDialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
        {
            bootsDialogue.transform.DOScale(new Vector3(1, 1, 1), 0.2f).OnComplete(() =>
            {
                bootsDialogue.SetActive(false);
                dialogueInformationPart.SetActive(false);
                priceText.gameObject.SetActive(false);
            });
        });

        // okStatus 1 buys the boost; any other value opens the shop instead.
        if (okStatus == 1)
        {
            // Removes the price worked out in clickOnBoosts (0 on a free try) and then flags the
            // boost in ItemsEconomy. The gem displays are refreshed afterwards so they show the
            // new total.
            ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME(boostsReqCoins);
            increaseBoostNumber();

            if (levelManager != null)
            { 
                levelManager.showGems();
            }

            if (gameManager != null)
            {
                gameManager.showGems();
            }

            SoundManager._instance.powerUpActiveSound(1);
            boostedItem.GetComponent<Boosts>().boostItem();
            // Sends an analytics conversion naming the boost kind with a count of 1 and the gem
            // change as a negative number. For example, a price of 75 is sent as "gems": -75.
            // Boost numbers outside 1 to 4 send nothing.
            Dictionary<string, long> miscData = new Dictionary<string, long>();

            switch (boostNumberSelected)
            {
                case 1:

                    miscData.Add("NoBurnBoost", 1);
                    miscData.Add("gems", -boostsReqCoins);
                    GameOfWhales.Converting(miscData, "BoostsPurchase");
                    break;

                case 2:
                    miscData.Add("InstantCookBoost", 1);
                    miscData.Add("gems", -boostsReqCoins);
                    GameOfWhales.Converting(miscData, "BoostsPurchase");
                    break;

                case 3:
                    miscData.Add("NoAngryCustomerBoost", 1);
                    miscData.Add("gems", -boostsReqCoins);
                    GameOfWhales.Converting(miscData, "BoostsPurchase");
                    break;

                case 4:
                    miscData.Add("DoubleCoinsBoost", 1);
                    miscData.Add("gems", -boostsReqCoins);
                    GameOfWhales.Converting(miscData, "BoostsPurchase");
                    break;
            }
            if (levelManager != null)
            {
                levelManager.showTargetScreen();
            }

            //for resume screen
            if (gameManager != null)
            {
                gameManager.uiManager.showPauseScreen();
            }
        }

        else
        {
            // Not enough gems: the shop is opened with the same pulse animation, and the target or
            // pause screen stays hidden.
            shop.transform.parent.gameObject.SetActive(true);
            shop.SetActive(true);
            shop.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() =>
            {
                shop.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
            });
        }
    }

    /// <summary>
    /// Sets the ItemsEconomy property for the selected boost to 1. Numbers outside 1 to 4 change
    /// nothing.
    /// </summary>
    private void increaseBoostNumber()
    {

        switch (boostNumberSelected)
        {
            case 1:
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 1;
                break;

            case 2:
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 1;
                break;

            case 3:
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 1;
                break;

            case 4:
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 1;
                break;
        }
    }

    /// <summary>
    /// Maps an offer's product name to a slot in boosts: NoBurnBoost to 0, InstantCookBoost to 1,
    /// NoAngryCustomerBoost to 2 and DoubleCoinsBoost to 3. This is the same order as boost numbers
    /// 1 to 4. Any other product name is only logged.
    /// </summary>
    private void SettingBoostsOffers(SpecialOffer offer)
    {
        Debug.Log("SettingBoostsOffers: " + offer.product);
        if (offer.product == "NoBurnBoost")
        {
            boosts[0].priceFactor = offer.priceFactor;
        }
        else if (offer.product == "InstantCookBoost")
        {
            boosts[1].priceFactor = offer.priceFactor;
        }
        else if (offer.product == "NoAngryCustomerBoost")
        {
            boosts[2].priceFactor = offer.priceFactor;
        }
        else if (offer.product == "DoubleCoinsBoost")
        {
            boosts[3].priceFactor = offer.priceFactor;
        }
       
    }
}
