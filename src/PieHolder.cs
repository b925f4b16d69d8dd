using UnityEngine;

/// <summary>
/// Holds one pie from the PieMaker (DessertHolderManager.sendPieOnPositions).
/// </summary>
public class PieHolder : DessertHolder {

	public void placePieOnPosition (GameObject pie)
	{
		placeOnPosition (pie);
	}

	public void servePieAuto ()
	{
		serveAuto ();
	}
}
