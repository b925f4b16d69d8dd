using UnityEngine;

/// <summary>
/// Holds a fried jalaibi in sheera until tapped, then hands it to a jalaibi plate through
/// PlateManager.placeJalaibiInPlate.
/// </summary>
public class SheeraPlate : IndianDishHolder {

	public void placeJalaibiOnPlate (GameObject jalaibi)
	{
		holdItem (jalaibi);
	}

	protected override bool handOn (GameObject item)
	{
		return plateManager.placeJalaibiInPlate (item);
	}
}
