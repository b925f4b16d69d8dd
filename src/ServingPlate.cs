using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A plate that builds a dish: the main item first (placeItem), then the first add-on (adAdOn1 or
/// adAdOn2, canAdOnAdded), then the last one (adAdOn3, canAd_AdOnOf1 / canAd_AdOnOf2); buns go
/// through Plate.placeBun. idOfProduct is the names in the order taken, joined as ProductsGame
/// joins them; the serving price is the sum of the items' prices. Tapped, the plate goes to the
/// customers; tapped twice quickly while no order takes it, its content goes to the bin.
/// </summary>
public class ServingPlate : Plate {

	[Header ("Add-ons")]
	public bool isAdOn1Added;
	public bool isAdOn2Added;

	private int namesCounted;

	public override void placeItem (GameObject item)
	{
		isMainItemPlaced = true;
		addItem (item);
	}

	public virtual bool canAdOnAdded ()
	{
		return isMainItemPlaced && !isAdOn1Added && !isAdOn2Added && !isAdOn3Added && !isSentToCustomer;
	}

	public virtual bool canAd_AdOnOf1 ()
	{
		return isAdOn1Added && !isAdOn3Added && !isSentToCustomer;
	}

	public bool canAd_AdOnOf2 ()
	{
		return isAdOn2Added && !isAdOn3Added && !isSentToCustomer;
	}

	public void adAdOn1 (GameObject adOn)
	{
		isAdOn1Added = true;
		addItem (adOn);
	}

	public void adAdOn2 (GameObject adOn)
	{
		isAdOn2Added = true;
		addItem (adOn);
	}

	public void adAdOn3 (GameObject adOn)
	{
		isAdOn3Added = true;
		addItem (adOn);
	}

	/// <summary> Moves the item onto the plate; taps on it then reach the plate. </summary>
	protected void addItem (GameObject item)
	{
		SoundManager._instance.placePlateSound (1);
		item.transform.SetParent (parentOfItems);
		item.transform.position = positionOfItems.position;
		item.transform.localScale = Vector3.one;
		item.GetComponent<Image> ().raycastTarget = false;
		item.GetComponent<TappingItems> ().isClickable = false;
		orderNames.Add (item.GetComponent<TappingItems> ().nameOfItem);
	}

	/// <summary> Id and price of what the plate holds. </summary>
	public void refreshProduct ()
	{
		idOfProduct = string.Join (ProductsGame.separator.ToString (), orderNames);
		priceOfServingItem = 0;
		for (int i = 0; i < parentOfItems.childCount; i++) {
			priceOfServingItem += parentOfItems.GetChild (i).GetComponent<TappingItems> ().priceOfItem;
		}
	}

	/// <summary> Whatever reached the plate (buns too) refreshes the dish and may serve itself. </summary>
	void Update ()
	{
		if (namesCounted != orderNames.Count) {
			namesCounted = orderNames.Count;
			refreshProduct ();
			serveAutoITem ();
		}
	}

	public override void OnPointerClick (PointerEventData eventData)
	{
		if (isClickable && isMainItemPlaced && !isSentToCustomer) {
			refreshProduct ();
			plateManager.clickedOnPlate (gameObject);
		}
	}

	public override void serveAutoITem ()
	{
		if (!isSentToCustomer) {
			refreshProduct ();
			base.serveAutoITem ();
		}
	}

	public override void increaseDoubleTapCounter ()
	{
		doubleTap++;
		if (doubleTap >= 2) {
			stopDoubleTapCoroutine ();
			SoundManager._instance.itemThrowSound (1f);
			doFreePlates ();
			plateManager.itemIsInBin (CookingItem.sideTargetOfBin);
		} else {
			doubleTapCorouitne = StartCoroutine (forgetTap ());
		}
	}

	IEnumerator forgetTap ()
	{
		yield return new WaitForSeconds (0.5f);
		doubleTap = 0;
	}

	public override void stopDoubleTapCoroutine ()
	{
		if (doubleTapCorouitne != null) {
			StopCoroutine (doubleTapCorouitne);
		}
		doubleTap = 0;
	}

	public override void doFreePlates ()
	{
		base.doFreePlates ();
		isAdOn1Added = false;
		isAdOn2Added = false;
		priceOfServingItem = 0;
		namesCounted = 0;
	}

	/// <summary> Back from the customer: empty, at its place. </summary>
	public override void onServingAction ()
	{
		transform.position = originalPosition.position;
		transform.localScale = Vector3.one;
		doFreePlates ();
		isSentToCustomer = false;
	}
}
