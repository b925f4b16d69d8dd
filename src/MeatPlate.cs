using UnityEngine;

/// <summary>
/// A plate of worlds 4 and 5 (shawarma, mandi, tempora, skewer) that takes a main item and a meat
/// through placeItem; PlateManager decides on isMainItemPlaced and isMeatPlaced, so the meat may
/// come first (not on shawarma, whose meat waits for the bread). The main item lies under the meat
/// and leads the id whatever came first. Add-ons as ServingPlate; canAd_AdOnOf3 is the last add-on
/// after the first one.
/// </summary>
public class MeatPlate : ServingPlate {

	public bool isMeatPlaced;

	protected virtual bool isMeat (GameObject item)
	{
		return false;
	}

	public override void placeItem (GameObject item)
	{
		if (isMeat (item)) {
			isMeatPlaced = true;
			addItem (item);
		} else {
			base.placeItem (item);
			item.transform.SetSiblingIndex (0);
			orderNames.RemoveAt (orderNames.Count - 1);
			orderNames.Insert (0, item.GetComponent<TappingItems> ().nameOfItem);
		}
	}

	public bool canAd_AdOnOf3 ()
	{
		return isAdOn1Added && !isAdOn3Added && !isSentToCustomer;
	}

	public override void doFreePlates ()
	{
		base.doFreePlates ();
		isMeatPlaced = false;
	}
}
