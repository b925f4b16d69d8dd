/*
 * Tappable sauce item. A pointer click goes to clickOnItem, which subclasses fill in along with
 * the other empty hooks. autoServe builds a plated copy and passes it to SauceManager.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class Sauce : TappingItems {
	[Header("Managers")]
	public SauceManager sauceManager;

	[Header ("GameObjects")]
	public GameObject cloneObject;

	[Header ("UI Stuff")]
	public Sprite saucePlateImage;
	public Sprite[] sauceUpgrade0PlateImage;
	public Sprite[] sauceUpgrade1PlateImage;
	public Sprite[] sauceUpgrade2PlateImage;
	public Sprite[] sauceRawImage;

	[Header("Other Variables")]
	public int unlockedNumber;
	public int siblingIndexNumber;



	private void Start ()
	{

	}

	public virtual void DoActiveItems ()
	{

	}

	public virtual void upgradeItem()
	{

	}

	public virtual void setPrice(GameObject clone)
	{
		
	}

	public virtual void activeInstantCooking ()
	{

	}

	public override void OnPointerClick (PointerEventData eventData)
	{
		clickOnItem ();
	}
	public virtual void clickOnItem ()
	{
		
	}

	public virtual void disableTouch ()
	{
		isClickable = false;
	}

	public virtual void enableTouch ()
	{
		isClickable = true;
	}

	public virtual void autoServe()
	{
		Tutorial.instance.offTutorial ();
		// The clone is made a child of this sauce and gets the plated sprite, resized to that
		// sprite's native size.
		cloneObject = Instantiate (this.transform.gameObject, transform.position, Quaternion.identity);
		cloneObject.GetComponent<Sauce> ().unlockParticles.SetActive (false);
		cloneObject.GetComponent<Image> ().sprite = saucePlateImage;
		cloneObject.transform.SetParent (this.transform);
		cloneObject.transform.localScale = Vector3.one;
		cloneObject.GetComponent<Image> ().SetNativeSize ();
		// Turning off raycasts stops the clone from catching taps meant for the sauce underneath.
		cloneObject.GetComponent<Image> ().raycastTarget = false;
		// setPrice runs before SauceManager gets the clone, so the price is set when it arrives.
		setPrice (cloneObject);
		sauceManager.clickOnSauce (cloneObject);
	}
}
