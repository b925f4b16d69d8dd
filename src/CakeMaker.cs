using UnityEngine;

/// <summary>
/// Bakes cakes (world 0) and sends them to the cake holders.
/// </summary>
public class CakeMaker : DessertMaker {

	protected override Dessert template ()
	{
		return gameManager.dessertHolderManager.cake;
	}

	protected override void sendOnPositions (GameObject dish)
	{
		gameManager.sendCakeOnPositions (dish);
	}
}
