/*
 * Holds the scene's Sweets components and fans calls out to them. Taps are forwarded to the
 * GameManager, while upgrades, touch toggling and auto-serving loop over the whole array.
 */
using UnityEngine;

public class SweetManager : MonoBehaviour
{
    [Header("Managers")]
    public GameManager gameManager;
    [Header("Scripts")]
    public Sweets[] sweets;
    // Start is called before the first frame update
    void Start()
    {

    }
    public void clickOnSweet(GameObject sweet)
    {
        gameManager.clickeOnSweet(sweet);
    }

    public void upgradItems()
    {
        for (int i = 0; i < sweets.Length; i++)
        {
            Debug.Log("Upgradeing");
            sweets[i].upgradeItem();
        }
    }
    /// <summary>
    /// Auto-serves only the sweets that also carry an AdOn3 component. adAdOn4InPlateAuto does the
    /// same for AdOn4, so a sweet carrying both is served by each.
    /// </summary>
    public void adAdOn3InPlateAuto()
    {
        for (int i = 0; i < sweets.Length; i++)
        {
            if (sweets[i].GetComponent<AdOn3>() != null)
            {
                sweets[i].autoServe();
            }
        }
    }

    public void adAdOn4InPlateAuto()
    {
        for (int i = 0; i < sweets.Length; i++)
        {
            if (sweets[i].GetComponent<AdOn4>() != null)
            {
                sweets[i].autoServe();
            }
        }
    }


    public void disableTouch()
    {
        for (int i = 0; i < sweets.Length; i++)
        {
            sweets[i].disableTouch();
        }
    }
    public void enableTouch()
    {
        for (int i = 0; i < sweets.Length; i++)
        {
            sweets[i].enableTouch();
        }
    }
}
