using UnityEngine;

/// <summary>
/// Holds one cake from the CakeMaker (DessertHolderManager.placeCakesOnTable).
/// </summary>
public class CakeHolder : DessertHolder {

	public void placeCakeOnPosition (GameObject cake)
	{
		placeOnPosition (cake);
	}

	public void serveCakeAuto ()
	{
		serveAuto ();
	}
}
