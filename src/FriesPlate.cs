using UnityEngine;

/// <summary>
/// Holds fries (AdOn3_4, placed by PlateManager.adAdOn) until tapped, then hands them on to a
/// shawarma plate through PlateManager.clickedOnFries, keeping them when no plate takes them.
/// </summary>
public class FriesPlate : IndianDishHolder {

	public void placeFriesPlate (GameObject fries)
	{
		holdItem (fries);
	}

	protected override bool handOn (GameObject item)
	{
		return plateManager.clickedOnFries (item);
	}
}
