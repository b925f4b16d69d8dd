/*
 * Sends finished cakes and pies to free, unlocked holders. It also passes auto-serve, serving,
 * freeing and upgrade calls on to the item scripts and to every holder.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DessertHolderManager : MonoBehaviour
{

    [Header("Managers")]
    public GameManager gameManager;
    public Transform trash;

    [Header("Scripts")]
    public Cake cake;
    public Pie pie;
    public CakeHolder[] cakeHolders;
    public PieHolder[] pieHolders;
    /// <summary>
    /// Takes the first holder in array order that is free and unlocked. If there is none, the cake
    /// is made opaque white, slid to the trash over 0.3 seconds, and then destroyed.
    /// </summary>
    public void placeCakesOnTable(GameObject cake)
    {
        foreach (var holder in cakeHolders)
        {
            if (holder.isFree && !holder.isLocked)
            {
                holder.placeCakeOnPosition(cake);
                return;
            }
        }

       SoundManager._instance.itemThrowSound(1f);
        Debug.Log("Hello");
        cake.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        cake.transform.DOMove(trash.position, .3f).OnComplete(() => {
            Destroy(cake);
        });

    }

    /// <summary>
    /// Passes the activation to the cake and pie scripts when they are set, and to every cake and
    /// pie holder.
    /// </summary>
    public void autoServePowerUpisActive()
    {
        if (cake != null)
        {
            cake.autoServePowerUpisActive();
        }
        if (pie != null)
        {
            pie.autoServePowerUpisActive();
        }

        foreach (var holder in cakeHolders)
        {

            holder.autoServePowerUpisActive();

        }

        foreach (var holder in pieHolders)
        {
            holder.autoServePowerUpisActive();
        }

    }
    public void serveReadyItems()
    {
        
        foreach (var holder in cakeHolders)
        {

            holder.serveCakeAuto();
        }

        foreach (var holder in pieHolders)
        {
            holder.servePieAuto();
        }
    }

    /// <summary>
    /// Only cake holders are freed here.
    /// </summary>
    public void doFreeSpaces()
    {
        foreach (var holder in cakeHolders)
        {
            holder.doFreeSpaces();
        }
    }
    public void sendPieOnPositions(GameObject pie)
    {
        foreach (var holder in pieHolders)
        {
            if (holder.isFree && !holder.isLocked)
            {
                holder.placePieOnPosition(pie);
                return;
            }
        }

        // When no holder is free and unlocked, the pie is destroyed at once, without the trash
        // animation.
        Destroy(pie);
    }

    /// <summary>
    /// Upgrades the pie holders as well as the cake holders.
    /// </summary>
    public void upgradeCakeHolder()
    {
        foreach (var holder in cakeHolders)
        {
            holder.upgradeItem();
           
        }
        foreach (var holder in pieHolders)
        {
            holder.upgradeItem();
        }
    }


}
