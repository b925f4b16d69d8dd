using UnityEngine;

/// <summary>
/// A maker of worlds 4 and 5 (HummusMaking, SweetStrawberryMaking): bakes as DessertMaker does and
/// puts the dish made from dishTemplate on the fries holders, which it keeps up to date.
/// </summary>
public class HolderDishMaker : DessertMaker {

	[Header ("Holders")]
	public FriesHolderManager friesHolderManager;
	public Dessert dishTemplate;

	public override void upgradeItem ()
	{
		friesHolderManager.upgradeFriesHolder ();
	}

	protected override Dessert template ()
	{
		return dishTemplate;
	}

	protected override void sendOnPositions (GameObject dish)
	{
		friesHolderManager.placeFriessOnTable (dish);
	}
}
