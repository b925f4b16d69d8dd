/*
 * Runs one customer's visit from start to end. sendCustomerWithOrder resets the per-visit state,
 * walks the customer to a stay position and scales patience to the number of orders. On arrival,
 * openOrderBox pops the order bubble, loadOrders fills its ingredient slots, and the patience
 * coroutine starts. The visit ends through gotFood once no order slot is still active, or when the
 * timer runs out. Both paths meet in collectReward, which flies the reward icon and then calls
 * quitCustomer to free the seat, request the next customer and walk out. A cupcake refills
 * patience and restarts the timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Customer : MonoBehaviour
{
    [Header("Manager")]
    public CustomerManager customerManager;
    /// <summary>
    /// The seat this customer holds. sendNextCustomer frees it and sets it to null, and
    /// quitCustomer walks the customer out only while it is set.
    /// </summary>
    public CustomerStayPosition customerStayPosition;
    [Header("GameObjects")]
    public GameObject orderBox;
    /// <summary>
    /// Order slots, indexed in step with orderID. Each child of a slot shows one ingredient, so a
    /// slot needs at least as many children as its dish has ingredients.
    /// </summary>
    public GameObject[] orders;
    public GameObject coinsParticles;
    public GameObject body;
    [Header("Positions")]
    public Transform[] positionsOfCustomer;
    /// <summary>
    /// The target icon flies to index 2 when the reward is collected and is moved back to index 0
    /// afterwards.
    /// </summary>
    public Transform[] positionsOfMoveTargetImages;
    /// <summary>
    /// The reward text floats to index 0 while fading and is reset to index 1.
    /// </summary>
    public Transform[] textPositions;
    [Header("UI Stuff")]
    public Image patienceBar;
    public Image targetedImage;
    public Text coinsText;
    /// <summary>
    /// Indexed by the targeted object number, whose values are compared with TargetedItemNumber.
    /// </summary>
    public Sprite[] imagesOfTarget;
    /// <summary>
    /// When non-empty, index 0 is shown on arrival, 1 when served and 2 when angry, instead of the
    /// smile or angry animator states.
    /// </summary>
    public Sprite[] bodySprites;
    /// <summary>
    /// When false, the Animator is switched on only for walking and switched off on arrival and
    /// departure.
    /// </summary>
    public bool isAnimationDependent;
    public bool isAutoServeOn;
    [Header("Other Variables")]
    public List<string> orderID;
    /// <summary>
    /// Remaining patience in seconds, lowered by one each second by startTimerOfCustomer.
    /// </summary>
    public float timeOfCustomer;
    public bool isTimeOut;
    public bool isWaiting;
    public bool isSent;
    public bool isAngery;
    public bool isMan;
    public int rewardOfItems;
    public int targetedNumber;
    public int dishesServed;
    public int totalTime;
    /// <summary>
    /// When true, startTimerOfCustomer only shows the patience bar and never counts down, so the
    /// customer cannot time out.
    /// </summary>
    public bool isAutoOn;
    public Coroutine timerCoroutineOfCustomer;

    /// <summary>
    /// Takes effect on the next visit, when resetState copies it into timeOfCustomer.
    /// </summary>
    public void setTimeOfCustomer(int seconds)
    {
        totalTime = seconds;
    }

    public void sendCustomerWithOrder(List<string> orderIDs, int targetedObjectNumber)
    {
        resetState();
        gameObject.SetActive(true);
        playAnimationOfCustomer(GameConstants.moveAnimCustomer,true);
        if(bodySprites.Length != 0) body.transform.GetChild(1).GetComponent<Image>().sprite = bodySprites[0];
        targetedNumber = targetedObjectNumber;
        targetedImage.enabled = false;
        targetedImage.sprite = imagesOfTarget[targetedObjectNumber];
        // Only a thumbs-up target is visible from the start; other target icons appear when the
        // reward is collected.
        if (targetedObjectNumber == (int)TargetedItemNumber.ThumbsUp) targetedImage.enabled = true;
        // The order list is filled below, right after this tween starts, so loadOrders finds it
        // complete when this callback opens the box.
        transform.DOMove(customerStayPosition.transform.position, customerStayPosition.timeToReachPosition).OnComplete(() =>
        {
            doOffAnimationOfCustomer();
            playAnimationOfCustomer(GameConstants.hyAnimCustomer,false);
            openOrderBox();
        });
        // Fewer orders mean less patience. With totalTime 30, one order gives 10 s, two give 15 s
        // and three keep 30 s; any other count keeps the full time.
        int orderCount = orderIDs.Count;
        if(orderCount == 1)
        {
            timeOfCustomer = timeOfCustomer / 3f;
        }
        else if (orderCount == 2)
        {
            timeOfCustomer = timeOfCustomer / 2f;
        }
        else if (orderCount == 3)
        {
            timeOfCustomer = timeOfCustomer / 1f;
        }
        // orderID was cleared by resetState, so it holds exactly this customer's orders.
        for (int i = 0; i < orderIDs.Count; i++)
        {
            orderID.Add(orderIDs[i]);
        }
    }

    public void openOrderBox()
    {
        orderBox.SetActive(true);
        orderBox.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() =>
        {
            orderBox.transform.DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.2f).OnComplete(() =>
            {
                // The timer starts only after the two-step pop (0.2 s up, 0.2 s down). A running
                // timer is stopped first so two countdowns never overlap, and no coroutine is
                // started on an inactive object.
                loadOrders();
                if (timerCoroutineOfCustomer != null) StopCoroutine(timerCoroutineOfCustomer);
                if (gameObject.activeSelf == true) timerCoroutineOfCustomer = StartCoroutine(startTimerOfCustomer());
            });
        });
    }

    /// <summary>
    /// orderID[i] fills orders[i]. Ingredient names and sprites from ProductsGame go into the
    /// slot's children in list order. isWaiting is set only after every slot is filled.
    /// </summary>
    void loadOrders()
    {
        SoundManager._instance.loadOrderSound(1f);
        List<string> ingridients = new List<string>();
        for (int i = 0; i < orderID.Count; i++)
        {
            orders[i].SetActive(true);
            ingridients = ProductsGame.instance.getIngridientsList(orderID[i]);
            for (int j = 0; j < ingridients.Count; j++)
            {
                orders[i].transform.GetChild(j).gameObject.SetActive(true);
                orders[i].transform.GetChild(j).GetComponent<IngridientName>().ingridientName = ingridients[j];
                orders[i].transform.GetChild(j).GetComponent<Image>().sprite = ProductsGame.instance.getSprite(ingridients[j]);
                orders[i].transform.GetChild(j).GetComponent<Image>().SetNativeSize();
            }
            // On a tutorial level, each order ID is passed to the manager once for each matching
            // entry in levelNumberForTutorial.
            for (int j = 0; j < GameConstants.levelNumberForTutorial.Length; j++)
            {
                if (customerManager.gameManager.levelNumber == GameConstants.levelNumberForTutorial[j]) customerManager.sendIDForTutorial(orderID[i]);
            }
        }
        isWaiting = true;
        checkIfIsAutoServe();
    }

    /// <summary>
    /// Reported with the reward in collectReward; resetState sets it back to zero for each visit.
    /// </summary>
    public void getDishesAndSet()
    {
        dishesServed = dishesServed + 1;
    }

    public void gotFood()
    {
        happySound();
        if (bodySprites.Length != 0) body.transform.GetChild(1).GetComponent<Image>().sprite = bodySprites[1];
        else playAnimationOfCustomer(GameConstants.smileAnimCustomer,false);
        // Any order slot still active means dishes are still owed, so the reward waits until the
        // last one is served; a customer already rewarded has left the table list.
        for (int i = 0; i < orders.Length; i++)
        {
            if(orders[i].activeSelf == true)
            {
                return;
            }
        }
        if (!customerManager.customerOnTableList.Contains(this)) return;
        
        customerManager.customerServed();
        collectReward();
       DailyTaskManager._instance.CustomerServed(1);
    }

    /// <summary>
    /// Reached from gotFood and from a timeout. It first removes the customer from the table list,
    /// so a later gotFood call stops at its list check.
    /// </summary>
    void collectReward()
    {
        if (timerCoroutineOfCustomer != null) StopCoroutine(timerCoroutineOfCustomer);
        customerManager.removecustomerFromList(this);
        coinsParticles.SetActive(false);
        SoundManager._instance.coinsAddSound(1);
        coinsText.text = "+" + (rewardOfItems).ToString();
        // The particles are switched off and shown again only for a coin target that earned a
        // reward above zero.
        if (targetedNumber == (int)TargetedItemNumber.Coins && rewardOfItems > 0) coinsParticles.SetActive(true);
        // The target icon flies only when something was earned: not for an angry customer with
        // a thumbs-up target, nor with zero reward or zero dishes.
        if ((targetedNumber == (int)TargetedItemNumber.ThumbsUp && isAngery == true) || rewardOfItems == 0 || dishesServed == 0) targetedImage.enabled = false;
        else
        {
            targetedImage.enabled = true;
            targetedImage.transform.GetChild(0).gameObject.SetActive(true);
            coinsText.enabled = true;
        }
        
        coinsText.DOFade(0f,1f);
        coinsText.transform.DOMove(textPositions[0].position, 1f).OnComplete(() => 
        {
            coinsText.enabled = false;
            coinsText.DOFade(1f, 0f);
            coinsText.transform.DOMove(textPositions[1].position, 0f);
        });
        SoundManager._instance.coinsMovingSound(1);
        // This move runs even when the icon is hidden. The manager therefore gets the reward, dish
        // count and anger flag, and quitCustomer runs, 0.8 s after this call.
        targetedImage.transform.DOMove(positionsOfMoveTargetImages[2].position,0.8f).OnComplete(() =>
        {
            customerManager.getAndSetTargetesThing(rewardOfItems, dishesServed, isAngery);
            targetedImage.enabled = false;
            targetedImage.transform.GetChild(0).gameObject.SetActive(false);
            targetedImage.transform.DOMove(positionsOfMoveTargetImages[0].position, 0.1f);
            quitCustomer();
        });
    }

    public void quitCustomer()
    {
        isWaiting = false;
        // Every slot and every ingredient child is hidden before the order box shrinks (0.2 s to
        // full size, then 0.2 s to 0.3) and is switched off.
        for (int i = 0; i < orders.Length; i++)
        {
            orders[i].SetActive(false);
            for (int j = 0; j < orders[i].transform.childCount; j++)
            {
                orders[i].transform.GetChild(j).gameObject.SetActive(false);
            }
        }
        offPatienceBar();
        orderBox.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(()=> 
        {
            orderBox.transform.DOScale(new Vector3(0.3f, 0.3f, 0.3f), 0.2f).OnComplete(() =>
            {                
                orderBox.SetActive(false);
                playAnimationOfCustomer(GameConstants.moveAnimCustomer,true);
                if (customerStayPosition != null)
                {
                    // The walk-out time is read before sendNextCustomer sets customerStayPosition
                    // to null; the tween below needs it after that.
                    float timeToOutPosition = customerStayPosition.timeToOutPosition;
                    // The next customer is requested as this one starts walking out, not after it
                    // has left.
                    sendNextCustomer();
                    transform.DOMove(positionsOfCustomer[0].position, timeToOutPosition).OnComplete(() => 
                    {
                        isSent = false;
                        doOffAnimationOfCustomer();
                        gameObject.SetActive(false);
                        coinsParticles.SetActive(false);
                        // Moved to index 1 instantly while inactive, so the next walk-in tween
                        // starts from there.
                        transform.DOMove(positionsOfCustomer[1].position, 0f);
                    });
                }
            });
        });
    }

    public void angrySound()
    {
        if (isMan == true) SoundManager._instance.maleAngrySound(1f);
        else SoundManager._instance.femaleAngrySound(1f);
    }

    public void waitSound()
    {
        if (isMan == true) SoundManager._instance.maleWaitingSound(1f);
        else SoundManager._instance.femaleWaitingSound(1f);
    }

    public void happySound()
    {
        if (isMan == true) SoundManager._instance.maleHappySound(1f);
        else SoundManager._instance.femaleHappySound(1f);
    }

    /// <summary>
    /// Because the seat is set to null, a second call only clears the orders, stops the timer and
    /// requests a customer; it does not free the seat again.
    /// </summary>
    void sendNextCustomer()
    {
        if (customerStayPosition != null)
        {
            customerStayPosition.isOccupied = false;
            customerStayPosition.customerHoldingSpace = null;
            customerManager.customerStayPositionIsFree();
            customerStayPosition = null;
        }
        orderID.Clear();
        if (timerCoroutineOfCustomer != null) StopCoroutine(timerCoroutineOfCustomer);
        customerManager.sendNextCustomer();
    }

    /// <summary>
    /// halfTime is fixed from the starting patience. With 15 s it is 7.5, so the customer turns
    /// angry at 7 s left and times out when the count reaches 0, about 15 s in. A start of 0 makes
    /// the customer angry and timed out on the first pass, with no wait.
    /// </summary>
    IEnumerator startTimerOfCustomer()
    {
        float halfTime = (timeOfCustomer / 2f);
        patienceBar.transform.parent.gameObject.SetActive(true);
        if (isAutoOn == false)
        {
            // One tween drains the bar from its current fill to empty over the whole remaining
            // time; the loop below handles anger and timeout separately.
            patienceBar.DOFillAmount(0f, timeOfCustomer);
            while (true)
            {
                if (halfTime >= timeOfCustomer)
                {
                    // The angry sounds play only on the first angry tick. The sprite or animation
                    // and the hidden target icon are applied again every second after that.
                    if (isAngery == false)
                    {
                        angrySound();
                        SoundManager._instance.wrongPickSound(1f);
                    }
                    if (bodySprites.Length != 0) body.transform.GetChild(1).GetComponent<Image>().sprite = bodySprites[2];
                    else 
                        playAnimationOfCustomer(GameConstants.angryAnimCustomer,true);
                    isAngery = true;
                    targetedImage.enabled = false;
                }

                if (timeOfCustomer <= 0f)
                {
                    // The manager is told first; the timeout then collects the reward with
                    // isTimeOut set.
                    customerManager.customerIsAngry(ItemsEconomy.instance.customerAngryStatusNumber);
                    break;
                }
                yield return new WaitForSeconds(1f);
                timeOfCustomer -= 1;
            }

            angrySound();
            isTimeOut = true;
            collectReward();
        }
    }

    public void offPatienceBar()
    {
        patienceBar.transform.parent.gameObject.SetActive(false);
        // Passing true completes the running fill tween before killing it, so the reset to full
        // fill below is not overwritten.
        patienceBar.DOKill(true);
        patienceBar.fillAmount = 1f;
    }

    /// <summary>
    /// Only per-visit values are reset; isSent, isWaiting and the auto flags keep their values.
    /// </summary>
    void resetState()
    {
        timeOfCustomer = totalTime;
        rewardOfItems = 0;
        orderID.Clear();
        isTimeOut = false;
        isAngery = false;
        dishesServed = 0;        
    }

    void Update()
    {
        
    }

    public void resetCustomer()
    {
        if (timerCoroutineOfCustomer != null) StopCoroutine(timerCoroutineOfCustomer);
        resetState();
        // Only a customer flagged isSent walks out; otherwise its state is just cleared.
        if (isSent == true) quitCustomer();
    }

    public void giveCupCakeToCustomer(GameObject cupCake)
    {
        SoundManager._instance.sparckleSound(1);
        cupCake.transform.DOMove(gameObject.transform.position, 0.3f).OnComplete(() => 
        {
            Destroy(cupCake);
            refreshCustomer();
        });       
    }

    /// <summary>
    /// Patience is restored to the game manager's targetLCustomerTime, not to the value scaled by
    /// order count. The restarted timer computes its half-way point from that new time.
    /// </summary>
    public void refreshCustomer()
    {
        if (timerCoroutineOfCustomer != null) StopCoroutine(timerCoroutineOfCustomer);
        patienceBar.DOKill();
        patienceBar.DOFillAmount(1f, 0.2f).OnComplete(() =>
        {
            isAngery = false;
            if(targetedNumber == (int)TargetedItemNumber.ThumbsUp) targetedImage.enabled = true;
            timeOfCustomer = customerManager.gameManager.targetLCustomerTime;
            if (gameObject.activeSelf == true) timerCoroutineOfCustomer = StartCoroutine(startTimerOfCustomer());
        });
    }

    void playAnimationOfCustomer(int animationNumber, bool onAnimator)
    {
        // When the customer is not animation-dependent, walk calls only switch the Animator on and
        // skip setting the state. Every other call sets the state integer.
        if(!isAnimationDependent & onAnimator == true) 
        {
            body.GetComponent<Animator>().enabled = true;
            return;
        }
        body.GetComponent<Animator>().SetInteger(GameConstants.customerState, animationNumber);
    }

    void doOffAnimationOfCustomer()
    {
        if(!isAnimationDependent) 
            body.GetComponent<Animator>().enabled = false;
    }

    public void stopTimer()
    {
        // The bar tween is killed only if a timer was started; the fill stays where it stopped.
        if (timerCoroutineOfCustomer != null)
        {
            StopCoroutine(timerCoroutineOfCustomer);
            patienceBar.DOKill();
        }
    }

    void checkIfIsAutoServe()
    {
        // Runs once the orders are shown. With auto-serve on, the manager serves ready items right
        // away.
        if (isAutoServeOn == true) customerManager.serveReadyItems();
    }

    public void autoServePowerUpisActive()
    {
        // resetState does not clear this flag, so it stays on for this customer's later visits.
        isAutoServeOn = true;
    }
}
