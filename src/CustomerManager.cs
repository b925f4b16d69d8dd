/*
 * Coordinates customers at the tables. sendCustomerWithOrder takes an unsent Customer from the
 * pool, seats it at the first free CustomerStayPosition and adds it to customerOnTableList.
 * clickedOnItem matches a tapped item against waiting customers' order IDs, and serveItem animates
 * the item to the order bubble before crediting the customer and counting the serve. Persistent
 * serve counters in PlayerPrefs drive bonus gems and progress on the achievement slots with
 * indices 0, 3, 4 and 5. On the bonus level, three angry customers end the level through
 * GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CustomerManager : MonoBehaviour
{
    /// <summary>
    /// Customers currently seated, in seating order. clickedOnItem searches it front to back, and
    /// the index returned by isAnyCustomerWaiting points into it.
    /// </summary>
    public List<Customer> customerOnTableList = new List<Customer>();

    [Header("Managers")]
    public GameManager gameManager;
    public Coroutine positionCoroutine;


    [Header("Scripst")]
    public CustomerStayPosition[] customerStayPosition;
    /// <summary>
    /// Pool of customers; the isSent flag marks the ones already in play.
    /// </summary>
    public Customer[] customer;

    /// <summary>
    /// Angry customers on the bonus level so far; it also picks which icon to switch off and
    /// returns to 0 at three.
    /// </summary>
    public int angryCustomerCounter = 0;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Counts a served customer in PlayerPrefs and in the achievement statistics, then updates the
    /// achievements with indices 0 and 3.
    /// </summary>
    public void customerServed()
    {

        int customersServed = PlayerPrefs.GetInt(GameConstants.customerServingCounter, 0);
        customersServed++;
        PlayerPrefs.SetInt(GameConstants.customerServingCounter, customersServed);

        // For achievements

        achievementManager.instance.data.statistics.customer_served++;
        achievementManager.instance.saveData();

        // The first serve ever completes achievement 0 (status 2, full bar); the status < 2 guard
        // stops later serves from touching it again.
        if(achievementManager.instance.data.achievements[0].status < 2)
        {
            achievementManager.instance.data.achievements[0].status = 2 ;
            achievementManager.instance.data.achievements[0].bar_filling = 1f;
            achievementManager.instance.saveData();
        }


        // Achievement 3 stages by total served: 500–999 is stage 1 at 0.25, 1000–1999 is stage 2
        // at 0.5, 2000–4999 is stage 3 at 0.75. For example, 1200 served gives stage 2. Below 500
        // nothing changes.
        if (achievementManager.instance.data.statistics.customer_served >= 500 && achievementManager.instance.data.statistics.customer_served < 1000) {

            if (achievementManager.instance.data.achievements[3].status < 2)
            {
                achievementManager.instance.data.achievements[3].status = 1;
                achievementManager.instance.data.achievements[3].stage = 1;
                achievementManager.instance.data.achievements[3].no_collection = 1;
                achievementManager.instance.data.achievements[3].bar_filling = 0.25f;
                achievementManager.instance.saveData();
            }
        } else if (achievementManager.instance.data.statistics.customer_served >= 1000 && achievementManager.instance.data.statistics.customer_served < 2000)
        {
            if (achievementManager.instance.data.achievements[3].status < 2)
            {
                achievementManager.instance.data.achievements[3].status = 1;
                achievementManager.instance.data.achievements[3].stage = 2;
                achievementManager.instance.data.achievements[3].no_collection = 1;
                achievementManager.instance.data.achievements[3].bar_filling = 0.5f;
                achievementManager.instance.saveData();
            }
        }else if (achievementManager.instance.data.statistics.customer_served >= 2000 && achievementManager.instance.data.statistics.customer_served < 5000)
        {
            if (achievementManager.instance.data.achievements[3].status < 2)
            {
                achievementManager.instance.data.achievements[3].status = 1;
                achievementManager.instance.data.achievements[3].stage = 3;
                achievementManager.instance.data.achievements[3].no_collection = 1;
                achievementManager.instance.data.achievements[3].bar_filling = 0.75f;
                achievementManager.instance.saveData();
            }
        }
        else if (achievementManager.instance.data.statistics.customer_served >= 5000  )
        {
            // From 5000 on, the achievement is marked complete (status 2, bar 1), and the status <
            // 2 guards skip every later update.
            if (achievementManager.instance.data.achievements[3].status < 2)
            {
                achievementManager.instance.data.achievements[3].status = 2;
                achievementManager.instance.data.achievements[3].stage = 3;
                achievementManager.instance.data.achievements[3].no_collection = 1;
                achievementManager.instance.data.achievements[3].bar_filling = 1f;
                achievementManager.instance.saveData();
            }
        }


        }

    /// <summary>
    /// Serves a tapped item to the first waiting customer in list order who has a matching order
    /// ID. Only the first matching slot is used, and the method returns as soon as a serve starts.
    /// </summary>
    public void clickedOnItem(GameObject clickedItem)
    {

        Debug.Log("hi..........>>>>>>>>>.....>>>>>>>");

        for (int i = 0; i < customerOnTableList.Count; i++)
        {
            // customer has been cheked if he is waiting... this is needed for angry customer implementation 
            if (customerOnTableList[i].isWaiting)
            {
                for (int j = 0; j < customerOnTableList[i].orderID.Count; j++)
                {
                    // The comparison reads idOfProduct before resetProductID clears it below, so
                    // that reset must stay after this check.
                    if (clickedItem.GetComponent<OrderServingScript>().idOfProduct.Equals(customerOnTableList[i].orderID[j]))
                    {
                        SoundManager._instance.itemThrowSound(1);
                        // so that same system is not executed again for plate
                        clickedItem.GetComponent<OrderServingScript>().isSentToCustomer = true;

                        // for now keeping some random id ... later it can be null as well
                        customerOnTableList[i].orderID[j] = "Garbage_Customer";
                        // The matched order slot is overwritten before the flight animation
                        // starts. A second tap during the 0.4 s flight therefore cannot match the
                        // same slot again.
                        clickedItem.GetComponent<OrderServingScript>().resetProductID();

                        serveItem(customerOnTableList[i], j, clickedItem);
                        return;
                    }


                }


            }// has ended 

        }

        // sending plate back to kitchen will happen only when we will tap twice
        if (!gameManager.powerUps.autoServe.isActive)
        {
            // With no match and no auto-serve, a tap on a plate only advances its double-tap
            // counter.
            if (clickedItem.GetComponent<Plate>() != null)
            {
                clickedItem.GetComponent<Plate>().increaseDoubleTapCounter();

            }
        }
    }

    /// <summary>
    /// Gives every pooled customer the same wait time, seated or not.
    /// </summary>
    public void setTotalTimeOfCustomer(int targetLCustomerTime)
    {
        for (int i = 0; i < customer.Length; i++)
        {
            customer[i].setTimeOfCustomer(targetLCustomerTime);
        }
    }

    /// <summary>
    /// Animates a served item and settles the reward. The item snaps to half scale, flies to the
    /// customer's order bubble in 0.4 s, grows by 0.2 for 0.15 s and shrinks by 0.2 for 0.1 s. All
    /// crediting runs in the last completion callback, about 0.65 s after the tap.
    /// </summary>
    private void serveItem(Customer customer, int orderNumber, GameObject item)
    {
      
        // A zero-duration tween, so the shrink takes effect at once rather than blending over
        // time.
        item.transform.DOScale(new Vector3(0.5f,0.5f,0.5f),0);

        float time = 0.4f;
        if (item.transform != null)
        {

            item.transform.DOMove(customer.orders[orderNumber].transform.position, time).OnComplete(() =>
            {

                SoundManager._instance.orderServeSound(1);

                item.transform.DOScale(item.transform.localScale.x + 0.2f, 0.15f).OnComplete(() =>
                {


                    // The order bubble hides at the top of the grow step, before the item shrinks
                    // back.
                    customer.orders[orderNumber].SetActive(false);
                    item.transform.DOScale(item.transform.localScale.x - 0.2f, 0.1f).OnComplete(() =>
                    {
                        for (int j = 0; j < customer.orders[orderNumber].transform.childCount; j++)
                        {
                            customer.orders[orderNumber].transform.GetChild(j).gameObject.SetActive(false);
                        }
                        SoundManager._instance.itemRecieveSound(1);
                        // The item's price is added both to the customer's running reward and to
                        // the combo coins in GameManager.
                        customer.rewardOfItems = customer.rewardOfItems + item.GetComponent<OrderServingScript>().priceOfServingItem;
                        customer.getDishesAndSet();

                        customer.gotFood();


                        gameManager.adComboCoins(item.GetComponent<OrderServingScript>().priceOfServingItem);

                        //need to call this function here unless its is buggy in terms of time and thing


                        item.GetComponent<OrderServingScript>().onServingAction();
                        // Counting runs after onServingAction, so each served item is counted
                        // exactly once, when its animation completes.
                        dishServed(item);
                    });
                });
            });
        }
    }

    /// <summary>
    /// Advances the persistent dish counters and, for drinks, the drink counters as well. It can
    /// grant gems and update achievements 4 and 5, then reports to the daily tasks.
    /// </summary>
    private void dishServed(GameObject item)
    {

        int checkdishesNumber = PlayerPrefs.GetInt(GameConstants.dishServingCounter, 0);
        // Two counters are kept: one for the gem reward and one for achievement progress.
        int checkdishesNumberforAchive = PlayerPrefs.GetInt(GameConstants.dishServingCounterForAchive, 0);

        checkdishesNumber++;
        checkdishesNumberforAchive++;

        PlayerPrefs.SetInt(GameConstants.dishServingCounter, checkdishesNumber);
        PlayerPrefs.SetInt(GameConstants.dishServingCounterForAchive, checkdishesNumberforAchive);

        // Exact equality grants the gem reward only on the serve that brings the count to 500.
        if (checkdishesNumber == 500)
        {
            ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 5;
        }

        // For achievements

        if (checkdishesNumberforAchive >= 500 && checkdishesNumberforAchive < 1500)
        {
            // Achievement 4 stages by dishes: 500–1499 is stage 1, 1500–2499 is stage 2, 2500–4999
            // is stage 3, and 5000 or more completes it. The status < 2 guard freezes it once
            // complete.
            if (achievementManager.instance.data.achievements[4].status < 2)
            {
                achievementManager.instance.data.achievements[4].status = 1;
                achievementManager.instance.data.achievements[4].stage = 1;
                achievementManager.instance.data.achievements[4].no_collection = 1;
                achievementManager.instance.data.achievements[4].bar_filling = 0.25f;
                achievementManager.instance.saveData();
            }
        }
        else if (checkdishesNumberforAchive >= 1500 && checkdishesNumberforAchive < 2500)
        {
            if (achievementManager.instance.data.achievements[4].status < 2)
            {
                achievementManager.instance.data.achievements[4].status = 1;
                achievementManager.instance.data.achievements[4].stage = 2;
                achievementManager.instance.data.achievements[4].no_collection = 1;
                achievementManager.instance.data.achievements[4].bar_filling = 0.5f;
                achievementManager.instance.saveData();
            }
        }
        else if (checkdishesNumberforAchive >= 2500 && checkdishesNumberforAchive < 5000)
        {
            if (achievementManager.instance.data.achievements[4].status < 2)
            {
                achievementManager.instance.data.achievements[4].status = 1;
                achievementManager.instance.data.achievements[4].stage = 3;
                achievementManager.instance.data.achievements[4].no_collection = 1;
                achievementManager.instance.data.achievements[4].bar_filling = 0.75f;
                achievementManager.instance.saveData();
            }
        }
        else if (checkdishesNumberforAchive >= 5000)
        {
            if (achievementManager.instance.data.achievements[4].status < 2)
            {
                achievementManager.instance.data.achievements[4].status = 2;
                achievementManager.instance.data.achievements[4].stage = 3;
                achievementManager.instance.data.achievements[4].no_collection = 1;
                achievementManager.instance.data.achievements[4].bar_filling = 1f;
                achievementManager.instance.saveData();
            }
        }


        // Drinks count as dishes too; the drink gem reward fires at exactly 100. Achievement 5
        // stages at 300, 900 and 1500 and completes at 2000.
        if (item.GetComponent<OrderServingScript>().isDrink)
        {
            int checkdrinksNumber = PlayerPrefs.GetInt(GameConstants.drinkServingCounter, 0);
            int checkdrinksNumberforAchive = PlayerPrefs.GetInt(GameConstants.drinkServingCounterForAchive, 0);

            checkdrinksNumber++;
            checkdrinksNumberforAchive++;

            PlayerPrefs.SetInt(GameConstants.drinkServingCounter, checkdrinksNumber);
            PlayerPrefs.SetInt(GameConstants.drinkServingCounterForAchive, checkdrinksNumberforAchive);

            if (checkdrinksNumber == 100)
            {
                ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 5;
            }

            // For achievements

            if (checkdrinksNumberforAchive >= 300 && checkdrinksNumberforAchive < 900)
            {
                if (achievementManager.instance.data.achievements[5].status < 2)
                {
                    achievementManager.instance.data.achievements[5].status = 1;
                    achievementManager.instance.data.achievements[5].stage = 1;
                    achievementManager.instance.data.achievements[5].no_collection = 1;
                    achievementManager.instance.data.achievements[5].bar_filling = 0.25f;
                    achievementManager.instance.saveData();
                }
            }
            else if (checkdrinksNumberforAchive >= 900 && checkdrinksNumberforAchive < 1500)
            {
                if (achievementManager.instance.data.achievements[5].status < 2)
                {
                    achievementManager.instance.data.achievements[5].status = 1;
                    achievementManager.instance.data.achievements[5].stage = 2;
                    achievementManager.instance.data.achievements[5].no_collection = 1;
                    achievementManager.instance.data.achievements[5].bar_filling = 0.5f;
                    achievementManager.instance.saveData();
                }
            }
            else if (checkdrinksNumberforAchive >= 1500 && checkdrinksNumberforAchive < 2000)
            {
                if (achievementManager.instance.data.achievements[5].status < 2)
                {
                    achievementManager.instance.data.achievements[5].status = 1;
                    achievementManager.instance.data.achievements[5].stage = 3;
                    achievementManager.instance.data.achievements[5].no_collection = 1;
                    achievementManager.instance.data.achievements[5].bar_filling = 0.75f;
                    achievementManager.instance.saveData();
                }
            }
            else if (checkdrinksNumberforAchive >= 2000)
            {
                if (achievementManager.instance.data.achievements[5].status < 2)
                {
                    achievementManager.instance.data.achievements[5].status = 2;
                    achievementManager.instance.data.achievements[5].stage = 3;
                    achievementManager.instance.data.achievements[5].no_collection = 1;
                    achievementManager.instance.data.achievements[5].bar_filling = 1f;
                    achievementManager.instance.saveData();
                }
            }


            // Daily tasks get either a drink or a dish, never both for one item.
            DailyTaskManager._instance.ServeDrinks(1);
        }
        else {
            DailyTaskManager._instance.ServeDishes(1);
        }
    }

    /// <summary>
    /// Forwards to GameManager only when one is assigned.
    /// </summary>
    public void sendNextCustomer()
    {   
        if (gameManager != null)
        {
            gameManager.sendNextCustomer();
        }
    }

    // a customer will be active and wait for time as well
    public void sendCustomerWithOrder(List<string> orderIDs, int targetedObjectNumber)
    {
        Customer sentCustomer = null;
        // sending a customer first
        for (int i = 0; i < customer.Length; i++)
        {

            // The first customer in array order that is not yet sent is chosen and marked as sent.
            if (!customer[i].isSent)
            {
              
                customer[i].isSent = true;
                sentCustomer = customer[i];

                // On levels 1 and 21 the pool is reordered after choosing. Each entry moves one
                // place toward the front and the chosen customer goes to the end. For example,
                // with [A, B, C] and A chosen, the pool becomes [B, C, A].
                if (gameManager.levelNumber != 1 && gameManager.levelNumber != 21)
                {
                    break;
                }
                else
                {
                    for (int j = 0; j < customer.Length - 1; j++)
                    {
                        //customer has been changed on the next position
                        if (customer[j] != null)
                        {
                            customer[j] = customer[j + 1];
                        }
                    }

                    customer[customer.Length - 1] = sentCustomer;
                    break;
                }
            }
        }

        // The customer takes the first unoccupied stay position; that position records the
        // customer and the customer records the position.
        if (sentCustomer != null)
        {

            for (int i = 0; i < customerStayPosition.Length; i++)
            {

                if (!customerStayPosition[i].isOccupied)
                {
                    customerStayPosition[i].isOccupied = true;
                    customerStayPosition[i].customerHoldingSpace = sentCustomer;

                    // setting customer on customerOnTableList position
                    customerOnTableList.Add(sentCustomer);

                    sentCustomer.customerStayPosition = customerStayPosition[i];
                    sentCustomer.sendCustomerWithOrder(orderIDs, targetedObjectNumber);
                    break;
                }

            }
        }
        else
        {
            // With no unsent customer, GameManager's customerCounter is decremented.
            gameManager.customerCounter--;
        }
    }

    /// <summary>
    /// Returns the index in customerOnTableList of the waiting customer with the lowest
    /// timeOfCustomer, or 10 when none is waiting. Because the test uses &gt;=, the later of two
    /// equal times wins. For example, waiting times 5, 3, 3 return index 2.
    /// </summary>
    public int isAnyCustomerWaiting()
    {
        float minTimeOfCustomer = gameManager.targetLCustomerTime;
        int customerNumber = 0;
        bool isWaitingFlag = false;

        if (customerOnTableList.Count > 0)
        {
            for (int i = 0; i < customerOnTableList.Count; i++)
            {
                if (customerOnTableList[i].isWaiting)
                {
                    // The starting minimum is GameManager's targetLCustomerTime, so a waiting
                    // customer whose time is above it is never chosen. In that case index 0 is
                    // returned.
                    if (minTimeOfCustomer >= customerOnTableList[i].timeOfCustomer)
                    {
                        minTimeOfCustomer = customerOnTableList[i].timeOfCustomer;
                        customerNumber = i;
                    }
                    isWaitingFlag = true;
                }
            }
            if (isWaitingFlag)
            {

                return customerNumber;
            }

            else
                return 10;
        }
        else
            return 10;
    }

    //------- For boosts

    public void activeHappyCustomerPowerUp()
    {
        // Sets isAutoOn on every customer in the pool, including those not yet seated.
        for (int i = 0; i < customer.Length; i++)
        {
            customer[i].isAutoOn = true;
        }
    }

    /// <summary>
    /// Expects an index into customerOnTableList, such as one returned by isAnyCustomerWaiting.
    /// </summary>
    public void giveCupCakeToCustomer(GameObject cupCake, int waitingCustomerNumber)
    {
        customerOnTableList[waitingCustomerNumber].giveCupCakeToCustomer(cupCake);
    }

    /// <summary>
    /// Records an angry customer for the side target and the statistics. On the bonus level it also
    /// counts toward the three-strike end.
    /// </summary>
    public void customerIsAngry(int sideTargetNumber)
    {
        //setting up the target 
        gameManager.setSideTargetStatus(sideTargetNumber);

        //--- for side traget customer is angry 

        achievementManager.instance.data.statistics.angry_customers++;
        achievementManager.instance.saveData();

        // The bonus-level flag is read from PlayerPrefs on each call.
        if (PlayerPrefs.GetInt(GameConstants.bunusLevelCheck, 0) == 1)
        {
            angryCustomerCounter++;
            // Counter 1 switches off the icon of child 0 and counter 3 the icon of child 2, so
            // angryCustomerUI needs at least three children.
            gameManager.angryCustomerUI.transform.GetChild(angryCustomerCounter - 1).GetComponent<Image>().sprite = gameManager.iconAngryCustomer_off;
            //  also have to check if he is last one or not

            if (angryCustomerCounter == 3)
            {
                angryCustomerCounter = 0;
                gameManager.bunusLevelOver();
            }
        }
    }

    /// <summary>
    /// Passes reward, dish count and anger state to GameManager when one is assigned.
    /// </summary>
    public void getAndSetTargetesThing(int rewardOfItems, int dishesServed, bool isAngery)
    {
        if (gameManager != null)
        {
            gameManager.getAndSetTargetesThing(rewardOfItems, dishesServed, isAngery);
        }
    }

    /// <summary>
    /// Leaves the customer's stay position untouched; only the list entry is removed.
    /// </summary>
    public void removecustomerFromList(Customer customer)
    {
        customerOnTableList.Remove(customer);
    }

    public void customerStayPositionIsFree()
    {
    }

    /// <summary>
    /// Waits three seconds, then checks whether every stay position is free before reading
    /// GameManager's completion state.
    /// </summary>
    IEnumerator checkIfAllPositionsAreFree()
    {

        bool anyPositionOccupied = false;
        yield return new WaitForSeconds(3f);
        for (int i = 0; i < customerStayPosition.Length; i++)
        {
            if (customerStayPosition[i].isOccupied)
            {
                anyPositionOccupied = true;
            }
        }

        if (!anyPositionOccupied)
        {
            if (gameManager != null)
            {
                bool status = gameManager.isGameCompleted;

            }
        }
    }

    /// <summary>
    /// Resets every pooled customer, then empties the seated list so no stale entries can match
    /// later taps.
    /// </summary>
    public void resetCustomer()
    {
        for (int i = 0; i < customer.Length; i++)
        {
            customer[i].resetCustomer();
        }
        // to clear processed customer
        customerOnTableList.Clear();
    }

    /// <summary>
    /// Forwards the ID to GameManager for the tutorial.
    /// </summary>
    public void sendIDForTutorial(string id)
    {
        gameManager.sendIDForTutorial(id);
    }

    /// <summary>
    /// Passes auto-serve activation on to every pooled customer.
    /// </summary>
    public void autoServePowerUpisActive()
    {
        for (int i = 0; i < customer.Length; i++)
        {
            customer[i].autoServePowerUpisActive();
        }
    }

    /// <summary>
    /// Lets GameManager serve whatever items are ready.
    /// </summary>
    public void serveReadyItems()
    {
        gameManager.serveReadyItems();
    }
}
