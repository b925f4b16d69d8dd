/*
 * Relays vegetable actions. Taps are forwarded to GameManager, while upgrade, instant cooking and
 * touch enable or disable are applied to every entry in the vegitables array in order. The two
 * auto-serve methods act only on entries carrying a particular add-on component.
 */
using UnityEngine;

public class VegitableManager : MonoBehaviour
{
  

    [Header("Managers")]
    public GameManager gameManager;
    [Header("Scripts")]
    public Vegitables[] vegitables;
    public void clickeOnVegitable(GameObject vegi)
    {
        gameManager.clickeOnVegitable(vegi);
    }

    public void upgradeVegitable()
    {
        for (int i = 0; i < vegitables.Length; i++)
        {
            vegitables[i].upgradeItem();
        }
    }

    public void activeInstantCooking()
    {
        for (int i = 0; i < vegitables.Length; i++)
        {
            vegitables[i].activeInstantCooking();
        }
    }
    /// <summary>
    /// Only vegetables that have an AdOn1 component serve themselves; the others are left
    /// untouched.
    /// </summary>
    public void adAdOn1InPlateAuto()
    {
        for (int i = 0; i < vegitables.Length; i++)
        {
            if (vegitables[i].GetComponent<AdOn1>() != null)
            {
                vegitables[i].autoServe();
            }
        }
    }
    /// <summary>
    /// Same filter as the previous method, but it selects vegetables that have the AdOn2 component.
    /// </summary>
    public void adAdOn2InPlateAuto()
    {
        for (int i = 0; i < vegitables.Length; i++)
        {
            if (vegitables[i].GetComponent<AdOn2>() != null)
            {
                vegitables[i].autoServe();
            }
        }
    }
    public void disableTouch()
    {
        for (int i = 0; i < vegitables.Length; i++)
        {
            vegitables[i].disableTouch();
        }
    }
    public void enableTouch()
    {
        for (int i = 0; i < vegitables.Length; i++)
        {
            vegitables[i].enableTouch();
        }
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
