using UnityEngine;

/// <summary>
/// A serving plate for two cooked items that may come in either order (poori and bhaji, pratha
/// and kabab): the id still starts with the main item, then the second one; the add-ons
/// (adAdOn2, then adAdOn3) go on only once both are there.
/// </summary>
public class PairPlate : ServingPlate {

	protected bool isSecondItemPlaced;

	public override void placeItem (GameObject item)
	{
		base.placeItem (item);
		// The main item heads the id even when the second item came first.
		orderNames.RemoveAt (orderNames.Count - 1);
		orderNames.Insert (0, item.GetComponent<TappingItems> ().nameOfItem);
	}

	protected void placeSecondItem (GameObject item)
	{
		isSecondItemPlaced = true;
		addItem (item);
	}

	public override bool canAdOnAdded ()
	{
		return isSecondItemPlaced && base.canAdOnAdded ();
	}

	public override void doFreePlates ()
	{
		base.doFreePlates ();
		isSecondItemPlaced = false;
	}
}
