using UnityEngine;

/// <summary>
/// Bakes pies (world 1) and sends them to the pie holders; the instant-cook boost bakes at once.
/// </summary>
public class PieMaker : DessertMaker {

	public void activeInstantCooking ()
	{
		isInstantCook = true;
	}

	protected override Dessert template ()
	{
		return gameManager.dessertHolderManager.pie;
	}

	protected override void sendOnPositions (GameObject dish)
	{
		gameManager.sendPieOnPositions (dish);
	}
}
