/*
 * Routes a tapped raw food item to the first free, unlocked stove of its own kind, and sets
 * power-up and upgrade flags across the stove arrays. placeItemOnStove finds the kind by the food
 * component the item carries. It then scans only that kind's array, hands the item over with
 * getItem, and destroys the item when no stove takes it. saveBurntPowerUp, activeInstantCooking
 * and upgradeStoves walk all eighteen arrays in turn, while doFreeStoves reaches only the fish and
 * patty arrays. itemIsBurnt forwards a number to the GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoveManager : MonoBehaviour
{
    /// <summary>
    /// Used only by itemIsBurnt, so it must be assigned in the Inspector before any stove calls
    /// that method.
    /// </summary>
    [Header("Managers")]
    public GameManager gameManager;
    [Header("Scripts")]
    public PattyStove[] pattyStove;
    public FishStove[] fishStove;
    public ShashlikStove[] shashlikStove;
    /// <summary>
    /// Receives items carrying a ChiniesRice component.
    /// </summary>
    public Chinies_Rice_Stove[] chinies_Rice_Stove;
    public BhajiStove[] bhajiStoves;
    public PooriStove[] pooriStoves;
    public DosaStove[] dosaStoves;
    public PrathaStove[] prathaStoves;
    public KababStove[] kababStoves;
    public JalaibiStove[] jalaibiStoves;
    public ShawarmaStove[] shawarmaStoves;
    public ShawarmaMachineStove[] shawarmaMachineStoves;
    /// <summary>
    /// Receives MandiRice items. Unlike the other arrays, each entry exposes a cover object that
    /// placeItemOnStove tilts whenever the cooker accepts an item.
    /// </summary>
    public RiceCookerStove[] riceCookerStove;
    public MandiMeatStove[] mandiMeatStove;
    /// <summary>
    /// Holds NoodlesStove components under a skewer name; placeItemOnStove sends items carrying
    /// SkewerNoodles here.
    /// </summary>
    public NoodlesStove[] skewerNoodlesStoves;
    public SkewerMeatStove[] skewerMeatStoves;
    /// <summary>
    /// Tempora meat and Tempora rice each have their own array, separate from the Mandi arrays, so
    /// the two dishes never share stoves.
    /// </summary>
    public TemporaMeatStove[] temporaMeatStove;
    public TemporaRiceCookerStove[] temporaRiceCookerStove;

    /// <summary>
    /// The else-if chain checks the item's food components in a fixed order, so an item carrying
    /// two of them only ever reaches the stoves of the first kind listed. Within that kind, stoves
    /// are tried from index 0 upward, and the first one that is both free and unlocked gets the
    /// item. For example, fish stoves in the states busy, locked, free place the fish on index 2.
    /// If no stove qualifies, control falls through to Destroy.
    /// </summary>
    public void placeItemOnStove(GameObject item)
    {
        Debug.Log("placeedItem stove Called");
        if (item.GetComponent<Fish>() != null)
        {
            for (int i = 0; i < fishStove.Length; i++)
            {
                // isCooked and isBurnt belong to the item, not the stove, so they give the same
                // answer on every pass. An already cooked or burnt item is refused by all stoves
                // and ends up destroyed. The item must carry a CookingItem component, because its
                // flags are read without a null check.
                if (fishStove[i].isFree && !fishStove[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    // The tap sound plays only on a successful placement, and before the stove
                    // takes the item; the destroy path at the end is silent.
                    SoundManager._instance.itemTapSound(1f);
                    fishStove[i].getItem(item);
                    // Returning here skips the Destroy at the end of the method. Every successful
                    // branch below ends the same way, so at most one stove ever receives a given
                    // item.
                    return;
                }
            }
        }
        else if (item.GetComponent<Patty>() != null)
        {
            for (int i = 0; i < pattyStove.Length; i++)
            {
                if (pattyStove[i].isFree && !pattyStove[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    pattyStove[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<ChiniesRice>() != null)
        {
            for (int i = 0; i < chinies_Rice_Stove.Length; i++)
            {
                if (chinies_Rice_Stove[i].isFree && !chinies_Rice_Stove[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    chinies_Rice_Stove[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<Shashlik>() != null)
        {
            for (int i = 0; i < shashlikStove.Length; i++)
            {
                if (shashlikStove[i].isFree && !shashlikStove[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    shashlikStove[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<Bhaji>() != null)
        {
            for (int i = 0; i < bhajiStoves.Length; i++)
            {
                if (bhajiStoves[i].isFree && !bhajiStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    bhajiStoves[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<Poori>() != null)
        {
            for (int i = 0; i < pooriStoves.Length; i++)
            {
                if (pooriStoves[i].isFree && !pooriStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    pooriStoves[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<Dosa>() != null)
        {
            for (int i = 0; i < dosaStoves.Length; i++)
            {
                if (dosaStoves[i].isFree && !dosaStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    dosaStoves[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<Pratha>() != null)
        {
            for (int i = 0; i < prathaStoves.Length; i++)
            {
                if (prathaStoves[i].isFree && !prathaStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    prathaStoves[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<Kabab>() != null)
        {
            for (int i = 0; i < kababStoves.Length; i++)
            {
                if (kababStoves[i].isFree && !kababStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    kababStoves[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<MandiRice>() != null)
        {
            // MandiRice goes to the rice cookers, not to mandiMeatStove, which takes MandiMeat
            // items in the next branch.
            for (int i = 0; i < riceCookerStove.Length; i++)
            {
                if (riceCookerStove[i].isFree && !riceCookerStove[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    // Tilts the cooker cover to -20 degrees about z before the hand-over;
                    // resetCover turns it back after half a second. Only this kind of stove gets
                    // the lid animation.
                    riceCookerStove[i].cover.transform.localEulerAngles = new Vector3(0f, 0f, -20f);
                    // The coroutine runs on this StoveManager, not on the cooker, so deactivating
                    // this object within the half second stops it and leaves the cover tilted.
                    StartCoroutine(resetCover(riceCookerStove[i].cover));
                    SoundManager._instance.itemTapSound(1f);
                    riceCookerStove[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<MandiMeat>() != null)
        {
            Debug.Log("placeedItem MandiMeatStove Called");
            for (int i = 0; i < mandiMeatStove.Length; i++)
            {
                if (mandiMeatStove[i].isFree && !mandiMeatStove[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    mandiMeatStove[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<Jalaibi>() != null)
        {
            for (int i = 0; i < jalaibiStoves.Length; i++)
            {
                if (jalaibiStoves[i].isFree && !jalaibiStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    jalaibiStoves[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<ShawarmaBread>() != null)
        {
            for (int i = 0; i < shawarmaStoves.Length; i++)
            {
                if (shawarmaStoves[i].isFree && !shawarmaStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    shawarmaStoves[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<ShawarmaMeat>() != null)
        {
            for (int i = 0; i < shawarmaMachineStoves.Length; i++)
            {
                if (shawarmaMachineStoves[i].isFree && !shawarmaMachineStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    shawarmaMachineStoves[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<TemporaRice>() != null)
        {
            // Tempora rice cookers get no cover tilt, even though the Mandi rice cookers above do.
            for (int i = 0; i < temporaRiceCookerStove.Length; i++)
            {
                if (temporaRiceCookerStove[i].isFree && !temporaRiceCookerStove[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    temporaRiceCookerStove[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<TemporaMeat>() != null)
        {
            Debug.Log("placeedItem TemporaMeatStove Called");
            for (int i = 0; i < temporaMeatStove.Length; i++)
            {
                if (temporaMeatStove[i].isFree && !temporaMeatStove[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    temporaMeatStove[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<SkewerNoodles>() != null)
        {
            // SkewerNoodles items go to skewerNoodlesStoves, and SkewerMeat items in the next
            // branch go to skewerMeatStoves.
            for (int i = 0; i < skewerNoodlesStoves.Length; i++)
            {
                if (skewerNoodlesStoves[i].isFree && !skewerNoodlesStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    skewerNoodlesStoves[i].getItem(item);
                    return;
                }
            }
        }
        else if (item.GetComponent<SkewerMeat>() != null)
        {
            for (int i = 0; i < skewerMeatStoves.Length; i++)
            {
                if (skewerMeatStoves[i].isFree && !skewerMeatStoves[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
                {
                    SoundManager._instance.itemTapSound(1f);
                    skewerMeatStoves[i].getItem(item);
                    return;
                }
            }
        }
        // Reached when no branch returned: the item matches no kind, its kind has no free unlocked
        // stove, or it is already cooked or burnt. The object is destroyed instead of being left
        // in the scene, so a refused tap uses up the item.
        Destroy(item);
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the cover stays tilted until
    /// the game resumes. The cover is then set to zero on all three axes rather than having only
    /// the z tilt undone.
    /// </summary>
    IEnumerator resetCover(GameObject cover)
    {
        yield return new WaitForSeconds(.5f);
        cover.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
    }

    /// <summary>
    /// Sets isAutoOn on every stove in all eighteen arrays, whether each stove is free, busy or
    /// locked. Nothing in this class sets the flag back to false, and what it changes is decided
    /// inside each stove class.
    /// </summary>
    public void saveBurntPowerUp()
    {
        for (int i = 0; i < pattyStove.Length; i++)
        {
            pattyStove[i].isAutoOn = true;
        }
        for (int i = 0; i < fishStove.Length; i++)
        {
            fishStove[i].isAutoOn = true;
        }
        for (int i = 0; i < shashlikStove.Length; i++)
        {
            shashlikStove[i].isAutoOn = true;
        }
        for (int i = 0; i < chinies_Rice_Stove.Length; i++)
        {
            chinies_Rice_Stove[i].isAutoOn = true;
        }
        for (int i = 0; i < dosaStoves.Length; i++)
        {
            dosaStoves[i].isAutoOn = true;
        }

        for (int i = 0; i < pooriStoves.Length; i++)
        {
            pooriStoves[i].isAutoOn = true;
        }
        for (int i = 0; i < bhajiStoves.Length; i++)
        {
            bhajiStoves[i].isAutoOn = true;
        }
        for (int i = 0; i < jalaibiStoves.Length; i++)
        {
            jalaibiStoves[i].isAutoOn = true;
        }
        for (int i = 0; i < prathaStoves.Length; i++)
        {
            prathaStoves[i].isAutoOn = true;
        }
        for (int i = 0; i < kababStoves.Length; i++)
        {
            kababStoves[i].isAutoOn = true;
        }
        for (int i = 0; i < riceCookerStove.Length; i++)
        {
            riceCookerStove[i].isAutoOn = true;
        }
        for (int i = 0; i < mandiMeatStove.Length; i++)
        {
            mandiMeatStove[i].isAutoOn = true;
        }
        for (int i = 0; i < shawarmaStoves.Length; i++)
        {
            shawarmaStoves[i].isAutoOn = true;
        }
        for (int i = 0; i < shawarmaMachineStoves.Length; i++)
        {
            shawarmaMachineStoves[i].isAutoOn = true;
        }
        for (int i = 0; i < temporaMeatStove.Length; i++)
        {
            temporaMeatStove[i].isAutoOn = true;
        }
        for (int i = 0; i < temporaRiceCookerStove.Length; i++)
        {
            temporaRiceCookerStove[i].isAutoOn = true;
        }
        for (int i = 0; i < skewerNoodlesStoves.Length; i++)
        {
            skewerNoodlesStoves[i].isAutoOn = true;
        }
        for (int i = 0; i < skewerMeatStoves.Length; i++)
        {
            skewerMeatStoves[i].isAutoOn = true;
        }
    }

    /// <summary>
    /// The same sweep as saveBurntPowerUp, but it sets isInstantCook. Busy and locked stoves
    /// receive the flag too, since no entry is checked before it is set. Nothing here ever clears
    /// the flag.
    /// </summary>
    public void activeInstantCooking()
    {
        for (int i = 0; i < pattyStove.Length; i++)
        {
            pattyStove[i].isInstantCook = true;
        }
        for (int i = 0; i < fishStove.Length; i++)
        {
            fishStove[i].isInstantCook = true;
        }
        for (int i = 0; i < shashlikStove.Length; i++)
        {
            shashlikStove[i].isInstantCook = true;
        }
        for (int i = 0; i < chinies_Rice_Stove.Length; i++)
        {
            chinies_Rice_Stove[i].isInstantCook = true;
        }
        for (int i = 0; i < dosaStoves.Length; i++)
        {
            dosaStoves[i].isInstantCook = true;
        }

        for (int i = 0; i < pooriStoves.Length; i++)
        {
            pooriStoves[i].isInstantCook = true;
        }
        for (int i = 0; i < bhajiStoves.Length; i++)
        {
            bhajiStoves[i].isInstantCook = true;
        }
        for (int i = 0; i < jalaibiStoves.Length; i++)
        {
            jalaibiStoves[i].isInstantCook = true;
        }
        for (int i = 0; i < prathaStoves.Length; i++)
        {
            prathaStoves[i].isInstantCook = true;
        }
        for (int i = 0; i < kababStoves.Length; i++)
        {
            kababStoves[i].isInstantCook = true;
        }
        for (int i = 0; i < riceCookerStove.Length; i++)
        {
            riceCookerStove[i].isInstantCook = true;
        }
        for (int i = 0; i < mandiMeatStove.Length; i++)
        {
            mandiMeatStove[i].isInstantCook = true;
        }
        for (int i = 0; i < shawarmaStoves.Length; i++)
        {
            shawarmaStoves[i].isInstantCook = true;
        }
        for (int i = 0; i < shawarmaMachineStoves.Length; i++)
        {
            shawarmaMachineStoves[i].isInstantCook = true;
        }
        for (int i = 0; i < temporaMeatStove.Length; i++)
        {
            temporaMeatStove[i].isInstantCook = true;
        }
        for (int i = 0; i < temporaRiceCookerStove.Length; i++)
        {
            temporaRiceCookerStove[i].isInstantCook = true;
        }
        for (int i = 0; i < skewerNoodlesStoves.Length; i++)
        {
            skewerNoodlesStoves[i].isInstantCook = true;
        }
        for (int i = 0; i < skewerMeatStoves.Length; i++)
        {
            skewerMeatStoves[i].isInstantCook = true;
        }
    }

    /// <summary>
    /// Calls upgradeItems once on every stove in all eighteen arrays, visiting fish before patty,
    /// in a different order from the two power-up sweeps. Calling this twice calls each stove's
    /// upgradeItems twice, so whether upgrades stack depends on that method.
    /// </summary>
    public void upgradeStoves()
    {
        for (int i = 0; i < fishStove.Length; i++)
        {
            fishStove[i].upgradeItems();
        }
        for (int i = 0; i < pattyStove.Length; i++)
        {
            pattyStove[i].upgradeItems();
        }
        for (int i = 0; i < shashlikStove.Length; i++)
        {
            shashlikStove[i].upgradeItems();
        }
        for (int i = 0; i < chinies_Rice_Stove.Length; i++)
        {
            chinies_Rice_Stove[i].upgradeItems();
        }
        for (int i = 0; i < dosaStoves.Length; i++)
        {
            dosaStoves[i].upgradeItems();
        }

        for (int i = 0; i < pooriStoves.Length; i++)
        {
            pooriStoves[i].upgradeItems();
        }
        for (int i = 0; i < bhajiStoves.Length; i++)
        {
            bhajiStoves[i].upgradeItems();
        }
        for (int i = 0; i < kababStoves.Length; i++)
        {
            kababStoves[i].upgradeItems();
        }
        for (int i = 0; i < riceCookerStove.Length; i++)
        {
            riceCookerStove[i].upgradeItems();
        }
        for (int i = 0; i < mandiMeatStove.Length; i++)
        {
            mandiMeatStove[i].upgradeItems();
        }
        for (int i = 0; i < jalaibiStoves.Length; i++)
        {
            jalaibiStoves[i].upgradeItems();
        }
        for (int i = 0; i < prathaStoves.Length; i++)
        {
            prathaStoves[i].upgradeItems();
        }
        for (int i = 0; i < shawarmaStoves.Length; i++)
        {
            shawarmaStoves[i].upgradeItems();
        }
        for (int i = 0; i < shawarmaMachineStoves.Length; i++)
        {
            shawarmaMachineStoves[i].upgradeItems();
        }
        for (int i = 0; i < temporaMeatStove.Length; i++)
        {
            temporaMeatStove[i].upgradeItems();
        }
        for (int i = 0; i < temporaRiceCookerStove.Length; i++)
        {
            temporaRiceCookerStove[i].upgradeItems();
        }
        for (int i = 0; i < skewerNoodlesStoves.Length; i++)
        {
            skewerNoodlesStoves[i].upgradeItems();
        }
        for (int i = 0; i < skewerMeatStoves.Length; i++)
        {
            skewerMeatStoves[i].upgradeItems();
        }
    }

    /// <summary>
    /// Passes the number to GameManager.setSideTargetStatus unchanged and unchecked; its meaning is
    /// shared by the calling stove and the GameManager.
    /// </summary>
    public void itemIsBurnt(int number)
    {
        gameManager.setSideTargetStatus(number);
    }

    /// <summary>
    /// Unlike the other sweeps, this reaches only the fish and patty arrays and leaves the other
    /// sixteen stove kinds as they are.
    /// </summary>
    public void doFreeStoves()
    {
        for (int i = 0; i < fishStove.Length; i++)
        {
            fishStove[i].doFreeStoves();
        }
        for (int i = 0; i < pattyStove.Length; i++)
        {
            pattyStove[i].doFreeStoves();
        }

    }
    void Start()
    {

    }
}
