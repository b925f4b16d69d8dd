/*
 * Places fries on the first free, unlocked holder in array order, destroys them when none is
 * available, and passes upgrades on to every fries holder.
 */
using UnityEngine;

public class FriesHolderManager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;


    [Header("Scripts")]
    public FriesHolder[] friesHolders;

    public void placeFriessOnTable(GameObject fries)
    {
        foreach (var holder in friesHolders)
        {
            if (holder.isFree && !holder.isLocked)
            {
                holder.placeFriesOnPosition(fries);
                return;
            }
        }
        Destroy(fries);
    }

    public void upgradeFriesHolder()
    {
        foreach (var holder in friesHolders)
        {
            holder.upgradeItem();

        }
    }
}
