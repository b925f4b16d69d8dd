using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A tappable sweet (AdOn1_3, AdOn3_3): tapped, a copy goes through SweetManager to
/// PlateManager.adAdOn3, which routes on the AdOn type, as sauces do.
/// </summary>
public class Sweets : TappingItems {
	[Header ("Managers")]
	public SweetManager sweetManager;

	[Header ("GameObjects")]
	public GameObject cloneObject;

	[Header ("UI Stuff")]
	public Sprite sweetPlateImage;

	[Header ("Other Variables")]
	public int unlockedNumber;

	// Nothing upgrades the sweets.
	public virtual void upgradeItem () {}

	public virtual void disableTouch ()
	{
		isClickable = false;
	}

	public virtual void enableTouch ()
	{
		isClickable = true;
	}

	public override void OnPointerClick (PointerEventData eventData)
	{
		if (isClickable) {
			autoServe ();
		}
	}

	/// <summary> Sends a copy with the plate sprite; the sweet itself stays on the counter. </summary>
	public virtual void autoServe ()
	{
		Tutorial.instance.offTutorial ();
		cloneObject = Instantiate (gameObject, transform.position, Quaternion.identity);
		cloneObject.GetComponent<Sweets> ().unlockParticles.SetActive (false);
		cloneObject.GetComponent<Image> ().sprite = sweetPlateImage;
		cloneObject.transform.SetParent (transform);
		cloneObject.transform.localScale = Vector3.one;
		cloneObject.GetComponent<Image> ().SetNativeSize ();
		cloneObject.GetComponent<Image> ().raycastTarget = false;
		sweetManager.clickOnSweet (cloneObject);
	}
}
