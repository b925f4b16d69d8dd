using UnityEngine;

/// <summary>
/// Holds an onion (AdOn4_2) until tapped, then hands it to a poori plate through
/// PlateManager.clickedOnOnion.
/// </summary>
public class OnionPlate : IndianDishHolder {

	public void placeOnionOnPlate (GameObject onion)
	{
		holdItem (onion);
	}

	protected override bool handOn (GameObject item)
	{
		return plateManager.clickedOnOnion (item);
	}
}
