/*
 * Base class for tappable vegetable items. Taps arrive through OnPointerClick and are passed to
 * the overridable clickOnItem. Most hooks are empty so that subclasses can fill them. autoServe
 * makes a plate copy of this item under itself, prices it through setPrice and hands it to the
 * vegitableManager.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Vegitables : TappingItems
{
    #region all_variables
    [Header("Managers")]
    public VegitableManager vegitableManager;
    [Header("GameObjects")]
    public  GameObject cloneObject;
    [Header("UI Stuff")]
    public  Sprite vegiPlateImage;
    public Sprite[] vegiUpgrade0PlateImage;
    public Sprite[] vegiUpgrade1PlateImage;
    public Sprite[] vegiUpgrade2PlateImage;
    public Sprite[] vegiRawImage;
    [Header("Other Variables")]
    public int unlockedNumber;

    #endregion
    void Start()
    {

    }
    #region all_main_functionalities
    public virtual void DoActiveItems()
    {

    }
    public virtual void upgradeItem()
    {

    }
    public virtual void setPrice(GameObject clone)
    {

    }
    public virtual void activeInstantCooking()
    {

    }
    public virtual void disableTouch()
    {
        // isClickable comes from TappingItems, and these two methods let callers switch tapping
        // off and on.
        isClickable = false;
    }
    public virtual void enableTouch()
    {
        isClickable = true;
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        clickOnItem();
    }
    public virtual void clickOnItem()
    {

    }
    public virtual void autoServe()
    {
        Tutorial.instance.offTutorial();
        // Instantiate copies the whole object, including this component, so the copy's own unlock
        // particles are turned off next.
        cloneObject = Instantiate(gameObject, transform.position, Quaternion.identity);
        cloneObject.GetComponent<Image>().sprite = vegiPlateImage;
        cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);
        cloneObject.transform.SetParent(transform);
        // SetParent keeps the world transform, so the local scale is reset afterwards to match the
        // parent.
        cloneObject.transform.localScale = Vector3.one;
        cloneObject.GetComponent<Image>().SetNativeSize();
        // With raycasts off, the plate copy does not catch taps meant for the item underneath.
        cloneObject.GetComponent<Image>().raycastTarget = false;
        setPrice(cloneObject);
        vegitableManager.clickeOnVegitable(cloneObject);

    }
    #endregion
}
