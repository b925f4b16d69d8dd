/*
 * Runs one level of a cooking game: playGame copies the level's targets from ItemsEconomy,
 * switches on the matching gameplay layout and unlocked items, picks one main target (coins,
 * dishes or thumbs-up) and a time or customer limit, then starts a coroutine that sends customers.
 * Clicks on scene items are forwarded to the station managers, and each served order reports back
 * through getAndSetTargetesThing, which adds to the progress counters. When time runs out, or when
 * enough customers have counted out through sendNextCustomer, commonThingsOnGameComplete compares
 * progress with the target and either completes the level or offers more time or customers through
 * a warning dialogue, at most twice. customerCounter, customersInOut, isTimeOut, isGameCompleted
 * and sideTargetStatus are the shared state that decides when customers stop and when the level is
 * judged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Holds a reference to every station and UI manager in public serialized fields; most interaction
/// methods below only forward to one of them, so scene objects need to reach only this class.
/// </summary>
public class GameManager : MonoBehaviour {
    [Header("Managers")]    
    public StoveManager stoveManager;
    public CookingItemManager cookingItemManager;
    public PlateManager plateManager;
    public VegitableManager vegitableManager;
    public GlassHolderManager glassHolderManager;
    public CustomerManager customerManager;
    public DessertHolderManager dessertHolderManager;
    public GameComplete gameComplete;
    public UiMAnager uiManager;
    public SauceManager sauceManager;
    public CupCakes cupCakes;
    public Juicer juicer;
    public CakeMaker cakeMaker;
    public HummusMaking hummuseMaker;
    public SweetStrawberryMaking sweetStrawberryMaker;
    public PowerUp powerUps;
    public PieMaker pieMaker;
    public OfferPackManager offerPackMAnager;
    public IndianDishesHolderManager indianDishesHolderManager;
    public SweetManager sweetManager;
    public Jicer_Soda_Manager juicer_Soda_Mangaer;
    [Header("GameObjects")]
    public GameObject shopDialogue;
    public GameObject warningDialogue;
    public GameObject gamePlayUI;
    /// <summary>
    /// One root per gameplay layout; playGame activates the entry at gpNumber and deactivates every
    /// other one.
    /// </summary>
    public GameObject[] gplays;
    /// <summary>
    /// Indexed by the values stored in unlockItemNumber, not by their position in that array.
    /// </summary>
    public GameObject[] unlockItemsbyLevel;
    /// <summary>
    /// Each entry must carry an Image; on the first play of a tutorial level their raycastTarget is
    /// switched off.
    /// </summary>
    public GameObject[] objectsForTutorial;

    [Header("Other Variables")]
    public List<string> idsOfOrders;
    /// <summary>
    /// serveDishes and thumbsUp only grow while their target is the current task; currentCoins
    /// grows on every reward.
    /// </summary>
    public int serveDishes;
    public int thumbsUp; 
    public int currentCoins;
    public int totalCustomersOfLevel;
    /// <summary>
    /// Incremented on every send attempt, so after the increment it is the 1-based number of the
    /// customer being sent, and it keeps rising past totalCustomersOfLevel.
    /// </summary>
    public int customerCounter;
    /// <summary>
    /// Counted up by sendNextCustomer; the level is judged once it reaches totalCustomersOfLevel.
    /// </summary>
    public int customersInOut;

    [Header("Target Things")]
    public int levelNumber;
    public int subLevelNumber;
    public int targetLTime;
    public int targetLDishes;
    public int targetLThumbsUp;
    public int targetLCoins;
    public int targetLKeys;
    public int targetLCustomerTime;
    public int sideTarget;
    /// <summary>
    /// 0 when the level has a time limit, 1 when it is limited by customer count; it picks the
    /// warning dialogue's text and which extra the buy button grants.
    /// </summary>
    public int warningNumber;
    /// <summary>
    /// Set by showWarningDialogue: 0 when the saved gem total covers randomGemNumber, otherwise 1.
    /// </summary>
    public int shopStatus;
    /// <summary>
    /// Index shared by gplays, bg, the music list and the GamePlayNos switch, so all of them must
    /// hold at least gpNumber + 1 entries.
    /// </summary>
    public int gpNumber;
    /// <summary>
    /// Price shown in the warning dialogue; Random.Range with int bounds excludes the maximum, so
    /// it is 30 to 39.
    /// </summary>
    private int randomGemNumber;
    public int[] unlockItemNumber;

    /// <summary>
    /// Holds a TargetedItemNumber value; if none of the three targets is positive it is never
    /// assigned and stays at its previous value.
    /// </summary>
    public int currentTask;
    /// <summary>
    /// Set once the side-target number matches; it stops new customers in sendNextCustomer and
    /// turns a missed target into an immediate failure instead of a warning.
    /// </summary>
    public bool sideTargetStatus;
    public bool isTyping;
    public bool isTimeOut;
    /// <summary>
    /// Guards the end-of-level evaluation so it runs once; the warning dialogue's buy button sets
    /// it back to false to allow a second evaluation.
    /// </summary>
    public bool isGameCompleted;
    public bool doubleCoinsOn;
    /// <summary>
    /// Keeps the buy button from acting twice while its tween is running; cleared by
    /// openShopDialogue and commonThingsOnGameComplete.
    /// </summary>
    public bool isWarningDialogueClicked;
    /// <summary>
    /// Set by levelCompleted; after that setSideTargetStatus has no effect.
    /// </summary>
    private bool isSucceeded;
    public UnityEngine.UI.Text warningdialogueText;
    public UnityEngine.UI.Text warningHeading;
    public UnityEngine.UI.Text textForCoins;
    public UnityEngine.UI.Text textForGems;
    public UnityEngine.UI.Text priceOfWarningDialogue;

    public UnityEngine.UI.Image coinsForShowOnBar;
    public UnityEngine.UI.Image gemsForShowOnBar;
    /// <summary>
    /// Only bg[gpNumber] is enabled; no entry is disabled here.
    /// </summary>
    public UnityEngine.UI.Image[] bg;
    public UnityEngine.UI.Image imageOfAlertDialogue;
    /// <summary>
    /// Entry 0 is the out-of-time icon and entry 1 the out-of-customers icon.
    /// </summary>
    public UnityEngine.Sprite[] iconOfAlertDialogue;

    public Animation adButton;

    public int itemIsInBinCount;
    public int itemIsInBinIcon;
    /// <summary>
    /// Number of warning dialogues shown in this level; a third shortfall fails the level directly.
    /// </summary>
    private int warningDialogueCounter;

    public GameObject angryCustomerUI;
    public GameObject bonusLevelHeader;


    public Sprite iconAngryCustomer_off;
    public GameObject trashUI;
    public Sprite iconTrash_off;

    /// <summary>
    /// Static, so these flags belong to the class rather than to this object and are not reset when
    /// the scene's GameManager is recreated; this class only ever sets them to true.
    /// </summary>
    public static bool IsGetMoreTime;

    public static bool IsGetMoreCustomers;


    /// <summary>
    /// playGame must run first because it loads the values the rest of the level reads; the
    /// level-completed flag is saved as 0 and the attempt is counted in the achievement statistics.
    /// </summary>
    void Start () {
        playGame();
        showCoins();
        showGems();
        PlayerPrefs.SetInt(GameConstants.isLevelCompleted, 0);
        achievementManager.instance.data.statistics.levels_tried++;
        achievementManager.instance.saveData();
    }
    /// <summary>
    /// Copies this level's settings from the ItemsEconomy singleton, so that object must already
    /// hold the chosen level before this runs.
    /// </summary>
    public void playGame() {
        isGameCompleted = false;
        levelNumber = ItemsEconomy.instance.levelNumber;
        subLevelNumber = ItemsEconomy.instance.subLevelNumber;
        targetLTime = ItemsEconomy.instance.targetTime;
        targetLDishes = ItemsEconomy.instance.targetDishes;
        targetLThumbsUp = ItemsEconomy.instance.targetThumbsUp;
        targetLCoins = ItemsEconomy.instance.targetCoins;
        targetLKeys = ItemsEconomy.instance.targetKeys;gpNumber = ItemsEconomy.instance.gpNumber;
        targetLCustomerTime = ItemsEconomy.instance.targetCustomerTime;
        totalCustomersOfLevel = ItemsEconomy.instance.totalCustomerOfLevel;
        sideTarget = ItemsEconomy.instance.sideTarget;
        // gpNumber is read a line earlier together with targetLKeys and must be a valid index into
        // gamePlayMusic.
        SoundManager._instance.changeTrack(SoundManager._instance.gamePlayMusic[gpNumber]);
        // Sized to the economy's list and filled by the loop below.
        unlockItemNumber = new int[ItemsEconomy.instance.unlockItemNumbers.Length];
        for (int i = 0; i < bg.Length; i++) {
            if (i == gpNumber) {
                bg[gpNumber].enabled = true;
            }  
        }
        // Runs after levelNumber and subLevelNumber are set, because it looks them up in the
        // tutorial level list.
        doOffClicksOfObjectsForTutorial();
        for (int i = 0; i < gplays.Length; i++) {
            if (gpNumber == i) {
                gplays[i].SetActive(true);
            } else {
                gplays[i].SetActive(false);
            }
        }
       // Each stored number is an index into unlockItemsbyLevel; for example, an unlock number of
       // 3 activates unlockItemsbyLevel[3] and saves 1 under unlockItemsStatus plus that object's
       // name.
       for (int i = 0; i < unlockItemNumber.Length; i++) {
            unlockItemNumber[i] = ItemsEconomy.instance.unlockItemNumbers[i];
            PlayerPrefs.SetInt(GameConstants.unlockItemsStatus+ unlockItemsbyLevel[unlockItemNumber[i]].name, 1);
            unlockItemsbyLevel[unlockItemNumber[i]].SetActive(true);
        } 
        customerManager.setTotalTimeOfCustomer(targetLCustomerTime);
        // The first positive target wins, in the order coins, dishes, thumbs-up; with targetLCoins
        // 0 and targetLDishes 12 the level becomes a 12-dish level and any thumbs-up target is
        // ignored.
        if (targetLCoins > 0) {
            currentTask = (int)TargetedItemNumber.Coins;
            uiManager.setTotalTarget(currentTask, targetLCoins, sideTarget);
        } else if (targetLDishes > 0) {
            currentTask = (int)TargetedItemNumber.Dishes;
            uiManager.setTotalTarget(currentTask, targetLDishes, sideTarget);
        } else if (targetLThumbsUp > 0) {
            currentTask = (int)TargetedItemNumber.ThumbsUp;
            uiManager.setTotalTarget(currentTask, targetLThumbsUp, sideTarget);
        }
        // A positive time target takes precedence; only when it is 0 or less is the level limited
        // by customer count.
        if (targetLTime > 0) {
            warningNumber = 0;
            uiManager.setTargetIconAndTextForCustomerOrTime(warningNumber, targetLTime);
        } else {
            warningNumber = 1;
            uiManager.setTargetIconAndTextForCustomerOrTime(warningNumber, totalCustomersOfLevel);
        }
        // Sub-level 0 of levels 1, 21, 41, 81, 121 and 161 starts with a single customer after 3
        // seconds; every other level gets four customers, at 3, 8, 15 and 24 seconds.
        if ((levelNumber == 1 || levelNumber == 21 || levelNumber == 41 || levelNumber == 81 
            || levelNumber == 121 || levelNumber == 161) && subLevelNumber == 0) {
          StartCoroutine(startTutorial());
        }

        else {
            StartCoroutine(startSendingCustomer());

          
        }

        // These run in the same frame, before the first customer arrives, because both customer
        // coroutines begin with a 3-second wait.
        powerUps.activeAnyPowerUpAvailable();
        UpgradeItemsAllItems();
        // On a bonus level the first play costs one energy and sets the gemsForBunusLevelPlay
        // flag; while that flag stays 1, each later play costs 5 gems instead.
        if(PlayerPrefs.GetInt(GameConstants.bunusLevelCheck,0) == 1)
        {
            Debug.Log("Here");
            bonusLevelHeader.SetActive(true);
            if (PlayerPrefs.GetInt(GameConstants.gemsForBunusLevelPlay, 0)== 1)
            {
                ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME(5);
            }else
            {
                PlayerPrefs.SetInt(GameConstants.gemsForBunusLevelPlay, 1);
                ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(1);
            }
            
        }
    } 
    /// <summary>
    /// Sends only the first customer; later customers come from sendNextCustomer.
    /// </summary>
    IEnumerator startTutorial() {
        yield return new WaitForSeconds(3f);
        commonThingsOnCustomerSend();
    }

    /// <summary>
    /// Sends four customers with growing gaps; the bonus loop, GetMoreTime and GetMoreCostumers
    /// restart this same wave.
    /// </summary>
    IEnumerator startSendingCustomer() {
        yield return new WaitForSeconds(3f);
        commonThingsOnCustomerSend();
        yield return new WaitForSeconds(5f);
        commonThingsOnCustomerSend();
        yield return new WaitForSeconds(7f);
        commonThingsOnCustomerSend();
        yield return new WaitForSeconds(9f);
        commonThingsOnCustomerSend();
    }
    /// <summary>
    /// Upgrades the machines of the active layout first, then the stations common to every layout;
    /// a gpNumber matching no case skips straight to the common ones.
    /// </summary>
    public void UpgradeItemsAllItems() {
        switch (gpNumber) {
            case (int)GamePlayNos.BaseElements:
                juicer.upgradeItem();
                cakeMaker.upgradeItem();
                break;
            case (int)GamePlayNos.BaseMechanicsWithNewItems:
                pieMaker.upgradeItem();
                juicer_Soda_Mangaer.upgradeItem();
                break;
            case (int)GamePlayNos.IntermidiateItemsWithOldBaseGamePlayMechanics:
                indianDishesHolderManager.upgradeItems();
                break;
            case (int)GamePlayNos.AddingNewItemsWithIntermidiateItems:
                indianDishesHolderManager.upgradeItems();
                sweetManager.upgradItems();
                break;
            case (int)GamePlayNos.AddingNewItemsOfBaseElementsWithIntermidiateItems:
                hummuseMaker.upgradeItem();
                indianDishesHolderManager.upgradeItems();
                sweetManager.upgradItems();
                break;
            case (int)GamePlayNos.AddingNewItemsOfBaseElementsWithIntermidiateItemsContinued:
                sweetStrawberryMaker.upgradeItem();
                indianDishesHolderManager.upgradeItems();
                sweetManager.upgradItems();
                break;
            
           
        }
        stoveManager.upgradeStoves();
        cookingItemManager.upgradeMeat();
        plateManager.upgradePlates();
        vegitableManager.upgradeVegitable();
        glassHolderManager.upgradeGlassHolders();
        vegitableManager.upgradeVegitable();
        sauceManager.upgradSauce();
        dessertHolderManager.upgradeCakeHolder();
        cupCakes.DoActiveItems();
    }
    #region ITEM INTERACTION

    /// <summary>
    /// Ends a bonus level through levelOver without checking any target.
    /// </summary>
    public void bunusLevelOver() {
        gameComplete.levelOver();
    }
    
    /// <summary>
    /// Sweets go through the same adAdOn3 path on the plate as sauces.
    /// </summary>
    public void clickeOnSweet(GameObject sweet) {
   
        plateManager.adAdOn3(sweet);
       
    }
    public void fillSodaGlass() {
        juicer_Soda_Mangaer.startPouingOfJuicer();
    }
    public void changePLateImage() {
        plateManager.changePLateImage();
    }
    public void jugFillGlass(GameObject glass) {
        juicer.jugFillGlass(glass);
    }

    public void glassFilled() {
        glassHolderManager.glassFilled();
    }

    public void placeJugOnOriginalPlace() {
        juicer.placeJugOnOriginalPlace();
    }

    public void sendCakeOnPositions(GameObject cake) {
        dessertHolderManager.placeCakesOnTable(cake);
    }
    public void sendPieOnPositions(GameObject pie) {
        dessertHolderManager.sendPieOnPositions(pie);
    }

    public void resetBoosts() {
        powerUps.resetPowerUps();
    }
    public void adComboCoins(int coins) {
        uiManager.adComboCoins(coins);
    }
    public int getComboCoins() {
        return uiManager.getComboCoins();
    }

    public void upgradeJuicer() {
        juicer.upgradeItem();
    }

    public int isAnyCustomerWaiting() {
      return  customerManager.isAnyCustomerWaiting();
    }

    /// <summary>
    /// Hands the cupcake to the customer manager with the customer number supplied by the caller.
    /// </summary>
    public void giveCupCakeToCustomer(GameObject cupCake, int waitingCustomerNumber) {
        customerManager.giveCupCakeToCustomer(cupCake, waitingCustomerNumber);
    }
    /// <summary>
    /// Called with the reward of a served order. With double coins on, a reward of 15 becomes 30,
    /// which is added to currentCoins and also passed to the economy's coin property setter. Only
    /// the counter of the current task is then pushed to the target bar: dishes add dishesServed,
    /// and thumbs-up add one only for a customer who is not angry, though the bar is refreshed
    /// either way.
    /// </summary>
    public void getAndSetTargetesThing(int rewardOfItems, int dishesServed, bool isAngery) {

        if (doubleCoinsOn) {
            rewardOfItems = 2 * rewardOfItems;
        }
        currentCoins = currentCoins + rewardOfItems;
        ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = rewardOfItems;
        showCoins();
        showGems();
        if (currentTask == (int)TargetedItemNumber.Coins) {
            uiManager.updateTargetedBar(currentCoins);
        } else if(currentTask == (int)TargetedItemNumber.Dishes) {
            serveDishes = serveDishes + dishesServed;
            uiManager.updateTargetedBar(serveDishes);
        } else if (currentTask==(int)TargetedItemNumber.ThumbsUp) {
            if (!isAngery) {
                thumbsUp += 1;
                achievementManager.instance.data.statistics.customer_likes++;
                achievementManager.instance.saveData();
            }
            uiManager.updateTargetedBar(thumbsUp); 
        }
    }

    /// <summary>
    /// customerCounter is 1-based, so customer n takes levelDataList[n - 1]. Outside the list (past
    /// its end, or below 1 after GetMoreCostumers on a tutorial level, which starts with one
    /// customer), idsOfOrders keeps the previous order, and the customer is sent with it again.
    /// </summary>
    public void prePareOrder() {
        if (customerCounter >= 1 && customerCounter <= ItemsEconomy.instance.levelDataList.Count) {
            idsOfOrders = ItemsEconomy.instance.levelDataList[customerCounter - 1];
        }
    }


    public void clickedOnItemForServing(GameObject plateClicked) {
        customerManager.clickedOnItem(plateClicked);
    }

    /// <summary>
    /// The bun's component decides whether it is placed as a patty or a sausage bun; a bun with
    /// neither component is ignored.
    /// </summary>
    public void clickOnBun(GameObject bun) {
        if (bun.GetComponent<PattyBun>() != null) {
            plateManager.placePattyBun(bun);
        } else if (bun.GetComponent<SausagesBun>() != null) {
            plateManager.placeSausageBun(bun);
        }
    }
    public void clickeOnSauce(GameObject sauce) {
        plateManager.adAdOn3(sauce);
    }

    public void sendGlassOnPositions(GameObject glass) {
    }

    public void sendSodaGlassOnPositions(GameObject glass) {
        glassHolderManager.placeSodaGlassOnTable(glass);
    }

    public void assignMeatToStove(GameObject item) {
        stoveManager.placeItemOnStove(item);
    }
    public void clickeOnVegitable(GameObject vegi) {
        plateManager.adAdOn(vegi);
    }

    public void placeMeatInPLate(GameObject item) {
        plateManager.placeCookingItemInPlate(item);
    }

    public void changeScene(int number) {
      uiManager.loadScene(number);
    }
    /// <summary>
    /// Each call counts one customer out and tries to send the next; once time is out or the side
    /// target is hit, nothing is counted or sent.
    /// </summary>
    public void sendNextCustomer() {
        if (!isTimeOut && !sideTargetStatus) {
            customersInOut += 1;
            commonThingsOnCustomerSend();
        }
    }

    #endregion
    #region
    public void sendIDForTutorial(string id) {
        Tutorial.instance.sendIDForTutorial(id);
    }
    #endregion  
    /// <summary>
    /// Increments customerCounter before anything else, so every call uses up one slot even when no
    /// customer is sent. On a normal level, every call also schedules a check 2 seconds later. With
    /// 8 customers, the 9th call sends no one, and the check it schedules ends the level only if
    /// customersInOut has reached 8 by then.
    /// </summary>
    void commonThingsOnCustomerSend() {
        customerCounter++;
        if (customerCounter <= totalCustomersOfLevel) {
            uiManager.descreaseCustomerCounter();
            prePareOrder();
            customerManager.sendCustomerWithOrder(idsOfOrders, currentTask);
        }else if(PlayerPrefs.GetInt(GameConstants.bunusLevelCheck,0)==1)
        {
            // A bonus level has no end by customer count: the counter goes back to 0 and a fresh
            // four-customer wave starts, reusing the order list from the beginning.
            customerCounter = 0;
            StartCoroutine((startSendingCustomer()));


        }
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 0)
        {
            StartCoroutine(commonThingsOnGameComplete(2));
        }
    }
    /// <summary>
    /// Waits, then judges the level only if every customer has counted out or time is up, and only
    /// if it has not been judged already.
    /// </summary>
    IEnumerator commonThingsOnGameComplete(int time) {

        yield return new WaitForSeconds(time);
        if (totalCustomersOfLevel <= customersInOut || isTimeOut) {
            if (!isGameCompleted) {
                uiManager.stopTimer();
                commonThingsOnGameComplete();

            }
        }
    }
    /// <summary>
    /// Ignored once the level is judged or won. A matching number clears the customers and fails
    /// the level 4 seconds later; any other number clears the flag.
    /// </summary>
    public void setSideTargetStatus(int sideTargetNumber) {
        if (!isGameCompleted && !isSucceeded ) {
            if (sideTargetNumber == sideTarget) {
                sideTargetStatus = true;
                customerManager.resetCustomer();
                StartCoroutine((waitForCustomerGone()));
            } else {
                sideTargetStatus = false;
            }
        }
    }
    /// <summary>
    /// The 4-second wait follows resetCustomer before power-ups are reset and the failure screen is
    /// shown.
    /// </summary>
    IEnumerator waitForCustomerGone() {
        yield return new WaitForSeconds(4f);
        powerUps.resetPowerUps();
        gamePlayUI.SetActive(false);
        gameComplete.levelFailed();
    }
    public void callRateDialogue() {
    }
    /// <summary>
    /// The like and don't-like buttons save callRateDialogue as 1; Not Now leaves that key
    /// unchanged.
    /// </summary>
    public void clickOnLikeButton() {
        PlayerPrefs.SetInt("callRateDialogue", 1);
        commonThingsOnRateDialogue("Like Button Pressed from Rate Dialogue");
    }
    public void clickOnDontLikeButton() {
        PlayerPrefs.SetInt("callRateDialogue", 1);
        commonThingsOnRateDialogue("Don't Like Button Pressed from Rate Dialogue");
    }
    public void clickOnNotNow() {
        commonThingsOnRateDialogue("Not Now Button Pressed from Rate Dialogue");
    }

    /// <summary>
    /// Restores Time.timeScale to 1, then alternates on adsCounterForLevelComplete: when it is 1, a
    /// full-screen ad is requested and the counter goes back to 0; when it is 0, the counter
    /// becomes 1 and the offer pack is shown. Both ways end in levelCompleted.
    /// </summary>
    public void commonThingsOnRateDialogue(string text) {
        Time.timeScale = 1;
        SoundManager._instance.buttonSound(1f);
        if(PlayerPrefs.GetInt(GameConstants.adsCounterForLevelComplete,0) == 1)
        {
            FindObjectOfType<SDKManager>().ShowAdvertising(ShowAdvertisingCode._SHIPIN, "1", "点击暂停播放全屏视频");
            PlayerPrefs.SetInt(GameConstants.adsCounterForLevelComplete, 0);
            gameComplete.levelCompleted();
        }else
        {
            PlayerPrefs.SetInt(GameConstants.adsCounterForLevelComplete, 1);
            offerPackMAnager.showAvailabeOfferPack(true);
            gameComplete.levelCompleted();
        }
    }
    /// <summary>
    /// Compares the current task's counter with its target, so reaching the target exactly counts
    /// as success; an unknown task completes the level. Power-ups and customers are reset after
    /// either outcome, and isGameCompleted is set even when a warning dialogue is left open.
    /// </summary>
    public void commonThingsOnGameComplete() {
        showGems();
        showCoins();
        gamePlayUI.SetActive(false);
        uiManager.stopTimer();
        Tutorial.instance.offTutorial();
        isWarningDialogueClicked = false;
        if (!isGameCompleted) {
            switch (currentTask) {
                case (int)TargetedItemNumber.Coins:
                    if (targetLCoins<=currentCoins) {
                            levelCompleted();  
                    } else {
                       doLevelFailOrShowWarningdialogue();
                    }
                    break;
                case (int)TargetedItemNumber.Dishes:
                    if (targetLDishes <= serveDishes) {
                        levelCompleted();
                    } else {
                        doLevelFailOrShowWarningdialogue();
                    }
                    break;
                case (int)TargetedItemNumber.ThumbsUp:
                    if (targetLThumbsUp <= thumbsUp) {
                        levelCompleted();
                    } else {
                        doLevelFailOrShowWarningdialogue();
                    }
                    break;
                default:
                    levelCompleted();
                    break;
            }
            powerUps.resetPowerUps();
            isGameCompleted = true;
            customerManager.resetCustomer();
        }
    }
    /// <summary>
    /// Without a side-target hit the player is offered more time or customers; with one the level
    /// fails outright.
    /// </summary>
    void doLevelFailOrShowWarningdialogue()
    {
        if (!sideTargetStatus)
        {
            showWarningDialogue();
        }
        else
        {
            gameComplete.levelFailed();
        }
    }
    /// <summary>
    /// Setting isTimeOut stops sendNextCustomer from sending anyone, and the level is judged about
    /// 5 seconds later.
    /// </summary>
    public void timeEndOfLevel() {
        isTimeOut = true;
        customerManager.resetCustomer();
        StartCoroutine((doGameComplete()));
    }
    /// <summary>
    /// The inner coroutine gets a wait of 0, so it checks on a following frame instead of waiting 2
    /// seconds more.
    /// </summary>
    IEnumerator doGameComplete() {
        yield return new WaitForSeconds(5f);
        StartCoroutine(commonThingsOnGameComplete(0));
    }
    /// <summary>
    /// 0 is the happy-customer boost, 1 the no-burn boost, 2 instant cooking and 3 double coins;
    /// each adds to the boost statistic and to its own lifetime PlayerPrefs counter. Any other
    /// number changes nothing here but is still reported to the daily tasks.
    /// </summary>
    public void activePowerUp(int number) {
        switch (number) {
            case 0:
                customerManager.activeHappyCustomerPowerUp();
                achievementManager.instance.data.statistics.boosts_used++;
                achievementManager.instance.saveData();
                PlayerPrefs.SetInt(GameConstants.noAngryBoostCounter, (PlayerPrefs.GetInt(GameConstants.noAngryBoostCounter)+1));
                break;
            case 1:
                stoveManager.saveBurntPowerUp();
                achievementManager.instance.data.statistics.boosts_used++;
                achievementManager.instance.saveData();
                PlayerPrefs.SetInt(GameConstants.noBurnBoostCounter, (PlayerPrefs.GetInt(GameConstants.noBurnBoostCounter) + 1));
                break;
            case 2:
                stoveManager.activeInstantCooking();
                // pieMaker and indianDishesHolderManager are checked for null; the other managers
                // are called as they are.
                if (pieMaker != null) {
                    pieMaker.activeInstantCooking();
                }
                if(indianDishesHolderManager != null) {
                    indianDishesHolderManager.activeInstantCooking();
                }
                sauceManager.instantCookPowerUp();
                vegitableManager.activeInstantCooking();
                achievementManager.instance.data.statistics.boosts_used++;
                achievementManager.instance.saveData();
                PlayerPrefs.SetInt(GameConstants.instantCookingBoostCounter, (PlayerPrefs.GetInt(GameConstants.instantCookingBoostCounter) + 1));
                break;
            case 3:
                doubleCoinsOn = true;
                achievementManager.instance.data.statistics.boosts_used++;
                achievementManager.instance.saveData();
                PlayerPrefs.SetInt(GameConstants.doubleCoinsBoostCounter, (PlayerPrefs.GetInt(GameConstants.doubleCoinsBoostCounter) + 1));
                break;

        }
         DailyTaskManager._instance.UseBoosts(1);
    }

    /// <summary>
    /// Picks one delay of 10 to 19 whole seconds, stops the ad button's animation after it and
    /// plays it again after the same delay, once.
    /// </summary>
    IEnumerator playAnimationOfAdButton() {
        int randTime = Random.Range(10, 20);
        yield return new WaitForSeconds(randTime);
        adButton.Stop();
        yield return new WaitForSeconds(randTime);
        adButton.Play();
    }
    /// <summary>
    /// Only plays the button sound.
    /// </summary>
    public void clickOnAdsButton() {
        SoundManager._instance.buttonSound(1f);
    }
    /// <summary>
    /// Shown at most twice per level; a third call fails the level. Both gem branches set the same
    /// texts and icon, differing only in shopStatus; the texts are assigned in English and then
    /// passed through LocalizedText.updateText.
    /// </summary>
    void showWarningDialogue() {
        if (warningDialogueCounter < 2) {
            warningDialogueCounter++;
            randomGemNumber = Random.Range(30,40);
            if (PlayerPrefs.GetInt(GameConstants.totalGems, 0) >= randomGemNumber) {
                shopStatus = 0; 
                if (warningNumber == 0) {
                    priceOfWarningDialogue.text = randomGemNumber.ToString();
                    imageOfAlertDialogue.sprite = iconOfAlertDialogue[0];
                    warningHeading.text = "Out of Time!";
                    warningdialogueText.text = "Want 40 Seconds More?";
                    warningdialogueText.GetComponent<LocalizedText>().updateText();
                    warningHeading.GetComponent<LocalizedText>().updateText();
                } else {
                    priceOfWarningDialogue.text = randomGemNumber.ToString();
                    imageOfAlertDialogue.sprite = iconOfAlertDialogue[1];
                    warningHeading.text = "Out of Customers!";
                    warningdialogueText.text = "Want 4 Customers More?";
                    warningHeading.GetComponent<LocalizedText>().updateText();
                    warningdialogueText.GetComponent<LocalizedText>().updateText();
                }  
            } else {
                shopStatus = 1;
                if (warningNumber == 0) {
                    priceOfWarningDialogue.text = randomGemNumber.ToString();
                    imageOfAlertDialogue.sprite = iconOfAlertDialogue[0];
                    warningHeading.text = "Out of Time!";
                    warningdialogueText.text = "Want 40 Seconds More?";
                    warningdialogueText.GetComponent<LocalizedText>().updateText();
                    warningHeading.GetComponent<LocalizedText>().updateText();
                } else {
                    priceOfWarningDialogue.text = randomGemNumber.ToString();
                    imageOfAlertDialogue.sprite = iconOfAlertDialogue[1];
                    warningHeading.text = "Out of Customers!";
                    warningdialogueText.text = "Want 4 Customers More?";
                    warningdialogueText.GetComponent<LocalizedText>().updateText();
                    warningHeading.GetComponent<LocalizedText>().updateText();
                }
            }
            // The parent is activated first, since a child stays hidden in the hierarchy while its
            // parent is inactive.
            warningDialogue.transform.parent.gameObject.SetActive(true);
            warningDialogue.SetActive(true);
            SoundManager._instance.popUpSound(1f);
            // Pops the dialogue to 1.1 scale over 0.3 seconds, then settles it back to 1 over
            // another 0.3 seconds.
            warningDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), .3f).OnComplete(() => {
                warningDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .3f);
            });

        } else {
            gameComplete.levelFailed();
        }
    }
    /// <summary>
    /// The dialogue is hidden and the level fails only after both 0.3-second tweens have finished.
    /// </summary>
    public void clickOnNoButtonOdWarningDialogue() {

        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);
        warningDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), .3f).OnComplete(() => {
            warningDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .3f).OnComplete(() => {
                warningDialogue.transform.parent.gameObject.SetActive(false);
                warningDialogue.SetActive(false);
                gameComplete.levelFailed();
            });
        });
    }
    /// <summary>
    /// Once both tweens finish, hides the dialogue, brings back the gameplay UI and requests a
    /// rewarded ad. It adds no time or customers itself; it only sets the static flag matching
    /// warningNumber and clears isGameCompleted so the level can be judged again.
    /// </summary>
    public void clickOnBuyButtonOfWarningDialogue() {
        if (!isWarningDialogueClicked) {
            isWarningDialogueClicked = true;
            SoundManager._instance.buttonSound(1f);
            SoundManager._instance.popUpSound(1f);
            warningDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), .3f).OnComplete(() => {
                warningDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .3f).OnComplete(() => {
                    warningDialogue.transform.parent.gameObject.SetActive(false);
                    warningDialogue.SetActive(false);
                    gamePlayUI.SetActive(true);
                    if (warningNumber == 0) {
                        FindObjectOfType<SDKManager>().AdShowRequest_Unity(4, 10, "");
                        FindObjectOfType<SDKManager>().showToast("观看视频获取40秒增加时间");
                        IsGetMoreTime = true;
                    } else {
                        FindObjectOfType<SDKManager>().AdShowRequest_Unity(4, 10, "");
                        FindObjectOfType<SDKManager>().showToast("观看视频增加4位顾客");
                        IsGetMoreCustomers = true;
                    }
                    isGameCompleted = false;
                });
            });
        }
    }

    /// <summary>
    /// Resets both customer counters to 0 and starts a new wave, so the level again needs
    /// totalCustomersOfLevel customers to count out; with 10 customers, ten more sendNextCustomer
    /// calls or another timeout are needed.
    /// </summary>
    public void GetMoreTime() {
        isTimeOut = false;
        uiManager.addSecondsTime();
        customersInOut = 0;
        customerCounter = 0;
        StartCoroutine(startSendingCustomer());
        PlayerPrefs.SetInt(GameConstants.wantMoreTimeCounter, (PlayerPrefs.GetInt(GameConstants.wantMoreTimeCounter) + 1));
        achievementsDataMoreTime();
    }
    /// <summary>
    /// Rewinds the counters instead of resetting them. If customerCounter is 16 and customersInOut
    /// is 12 on a 12-customer level, they become 8 and 8; the new wave sends customers 9 to 12 with
    /// their orders, and four more exits bring customersInOut back to 12.
    /// </summary>
    public void GetMoreCostumers() {
        customerCounter = customerCounter - 8;
        customersInOut = customersInOut - 4;
        uiManager.decreaseCustomer();
        StartCoroutine(startSendingCustomer());
        PlayerPrefs.SetInt(GameConstants.wantMoreCustomersCounter, (PlayerPrefs.GetInt(GameConstants.wantMoreCustomersCounter) + 1));
        achievementsDataMoreCustomer();
    }

    /// <summary>
    /// Uses the lifetime count: 2 to 5 sets stage 1 with a quarter bar, 6 to 14 stage 2 with half,
    /// 15 to 24 stage 3 with three quarters, and 25 or more sets status 2 with a full bar. A count
    /// of 1 changes nothing, and once status reaches 2 the entry is never touched again.
    /// </summary>
    public void achievementsDataMoreTime() {
        //achievement 
        int moreTimeCount = PlayerPrefs.GetInt(GameConstants.wantMoreTimeCounter);
        if (moreTimeCount >= 2 && moreTimeCount < 6) {
            if (achievementManager.instance.data.achievements[11].status < 2) {
                achievementManager.instance.data.achievements[11].status = 1;
                achievementManager.instance.data.achievements[11].stage = 1;
                achievementManager.instance.data.achievements[11].no_collection = 1;
                achievementManager.instance.data.achievements[11].bar_filling = .25f;
                achievementManager.instance.saveData();
            }
        } else if (moreTimeCount >= 6 && moreTimeCount < 15) {
            if (achievementManager.instance.data.achievements[11].status < 2) {
                achievementManager.instance.data.achievements[11].status = 1;
                achievementManager.instance.data.achievements[11].stage = 2;
                achievementManager.instance.data.achievements[11].no_collection = 1;
                achievementManager.instance.data.achievements[11].bar_filling = .5f;
                achievementManager.instance.saveData();
            }
        } else if (moreTimeCount >= 15 && moreTimeCount < 25) {
            if (achievementManager.instance.data.achievements[11].status < 2) {
                achievementManager.instance.data.achievements[11].status = 1;
                achievementManager.instance.data.achievements[11].stage = 3;
                achievementManager.instance.data.achievements[11].no_collection = 1;
                achievementManager.instance.data.achievements[11].bar_filling = .75f;
                achievementManager.instance.saveData();
            }
        } else if (moreTimeCount >= 25) {
            if (achievementManager.instance.data.achievements[11].status < 2) {
                achievementManager.instance.data.achievements[11].status = 2;
                achievementManager.instance.data.achievements[11].stage = 3;
                achievementManager.instance.data.achievements[11].no_collection = 1;
                achievementManager.instance.data.achievements[11].bar_filling = 1;
                achievementManager.instance.saveData();
            }
        }
    }
    /// <summary>
    /// Same thresholds and stages as achievementsDataMoreTime, applied to the more-customers
    /// counter and achievement entry 12.
    /// </summary>
    public void achievementsDataMoreCustomer() {
        //achievement  
        int moreCustomersCount = PlayerPrefs.GetInt(GameConstants.wantMoreCustomersCounter);
        if (moreCustomersCount >= 2 && moreCustomersCount < 6) {
            if (achievementManager.instance.data.achievements[12].status < 2) {
                achievementManager.instance.data.achievements[12].status = 1;
                achievementManager.instance.data.achievements[12].stage = 1;
                achievementManager.instance.data.achievements[12].no_collection = 1;
                achievementManager.instance.data.achievements[12].bar_filling = .25f;
                achievementManager.instance.saveData();
            }
        } else if (moreCustomersCount >= 6 && moreCustomersCount < 15) {
            if (achievementManager.instance.data.achievements[12].status < 2) {
                achievementManager.instance.data.achievements[12].status = 1;
                achievementManager.instance.data.achievements[12].stage = 2;
                achievementManager.instance.data.achievements[12].no_collection = 1;
                achievementManager.instance.data.achievements[12].bar_filling = .5f;
                achievementManager.instance.saveData();
            }
        } else if (moreCustomersCount >= 15 && moreCustomersCount < 25) {
            if (achievementManager.instance.data.achievements[12].status < 2) {
                achievementManager.instance.data.achievements[12].status = 1;
                achievementManager.instance.data.achievements[12].stage = 3;
                achievementManager.instance.data.achievements[12].no_collection = 1;
                achievementManager.instance.data.achievements[12].bar_filling = .75f;
                achievementManager.instance.saveData();
            }
        } else if (moreCustomersCount >= 25) {
            if (achievementManager.instance.data.achievements[12].status < 2) {
                achievementManager.instance.data.achievements[12].status = 2;
                achievementManager.instance.data.achievements[12].stage = 3;
                achievementManager.instance.data.achievements[12].no_collection = 1;
                achievementManager.instance.data.achievements[12].bar_filling = 1;
                achievementManager.instance.saveData();
            }
        }
    }
    /// <summary>
    /// Clears isWarningDialogueClicked so the warning dialogue's buy button works again after a
    /// shop visit.
    /// </summary>
    public void openShopDialogue() {
        isWarningDialogueClicked = false;
        SoundManager._instance.popUpSound(1f);
        shopDialogue.transform.parent.gameObject.SetActive(true);
        shopDialogue.SetActive(true);
        shopDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), .3f).OnComplete(() => {
            shopDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .3f);
        });
    }
    /// <summary>
    /// After the closing tween only the shop itself is deactivated, and the pause screen is shown.
    /// </summary>
    public void clickOnCrossButtonOfShop() {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);
        Debug.Log("working");
        shopDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), .3f).OnComplete(() => {
            shopDialogue.transform.DOScale(new Vector3(1f, 1f, 1f), .3f).OnComplete(()=> {
                shopDialogue.SetActive(false);
                uiManager.showPauseScreen();
        });
        });
    }
    #region ICON ANIMATION
    /// <summary>
    /// Shows the saved coin total from the economy, not this level's currentCoins.
    /// </summary>
    public void showCoins() {
        coinsForShowOnBar.GetComponent<Animation>().Play();
        textForCoins.text = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME.ToString();

    }
    public void showGems() {
        gemsForShowOnBar.GetComponent<Animation>().Play();
        textForGems.text = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME.ToString();
    }
    #endregion

    #region  OTHERS
    /// <summary>
    /// Runs only on sub-level 0 of a level listed in levelNumberForTutorial, and only on its first
    /// play, because the per-level PlayerPrefs flag is set to 1 right before the raycasts are
    /// switched off.
    /// </summary>
    void doOffClicksOfObjectsForTutorial() {
        for (int i = 0; i < GameConstants.levelNumberForTutorial.Length; i++) {
            if (levelNumber == GameConstants.levelNumberForTutorial[i] && subLevelNumber == 0) {
                if (PlayerPrefs.GetInt(GameConstants.tutorialLevel1Status + levelNumber, 0) == 0) {
                    PlayerPrefs.SetInt(GameConstants.tutorialLevel1Status + levelNumber, 1);
                    for (int j = 0; j < objectsForTutorial.Length; j++) {
                        objectsForTutorial[j].GetComponent<Image>().raycastTarget = false;
                    }
                }

            }

        }
    }
    #endregion
    /// <summary>
    /// Costs one energy and marks the level as won. A full-screen ad is requested on both branches;
    /// the adsCounterForLevelComplete flag flips between 0 and 1, and the offer pack appears only
    /// when it was 0. dialogueCounter is then raised by one.
    /// </summary>
    void levelCompleted() {
        Debug.Log("关卡成功");
        ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(1);
        isSucceeded = true;
        int count = PlayerPrefs.GetInt(GameConstants.dialogueCounter, 0);
        if (PlayerPrefs.GetInt(GameConstants.adsCounterForLevelComplete,0) == 1)
        {
            FindObjectOfType<SDKManager>().ShowAdvertising(ShowAdvertisingCode._SHIPIN, "1", "游戏通关无加速包播放全屏视频");
            PlayerPrefs.SetInt(GameConstants.adsCounterForLevelComplete, 0);
            gameComplete.levelCompleted();
        }else
        {
            FindObjectOfType<SDKManager>().ShowAdvertising(ShowAdvertisingCode._SHIPIN, "1", "游戏通关无加速包播放全屏视频");
            PlayerPrefs.SetInt(GameConstants.adsCounterForLevelComplete, 1);
            offerPackMAnager.showAvailabeOfferPack(true);
            gameComplete.levelCompleted();
        }
        count++;
        PlayerPrefs.SetInt(GameConstants.dialogueCounter, count);
    }

    public void closeOfferPack() {
        offerPackMAnager.closeOfferPack();
    }
    /// <summary>
    /// Tells each serving station and the customer manager that auto-serve is on, then serves
    /// whatever is already ready.
    /// </summary>
    public void autoServePowerUpisActive() {
        plateManager.autoServePowerUpisActive();
        glassHolderManager.autoServePowerUpisActive();
        if (indianDishesHolderManager != null) {
            indianDishesHolderManager.autoServePowerUpisActive();
        }
        dessertHolderManager.autoServePowerUpisActive();
        customerManager.autoServePowerUpisActive();
        serveReadyItems();
    }public void serveReadyItems() {
        plateManager.serveReadyItems();
        glassHolderManager.serveReadyItems();
        if (indianDishesHolderManager != null) {
            indianDishesHolderManager.serveReadyItems();
        }
        dessertHolderManager.serveReadyItems();
    }
    void OnDisable() {
    }
}
