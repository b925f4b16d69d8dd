using UnityEngine;

/// <summary>
/// Makes sweet strawberry cups (world 5) for the fries holders: price and time are the ones the
/// sweet strawberry upgrades change, and each batch holds as many cups as SweetStrawberryMakerUpgrade
/// has counted (1, then 2, then 3).
/// </summary>
public class SweetStrawberryMaking : HolderDishMaker {

	public override void upgradeItem ()
	{
		base.upgradeItem ();
		timeOfBaking = ItemsEconomy.instance.TIMER_OF_SWEET_STRAWBERRY;
		priceOfItem = ItemsEconomy.instance.PRICE_OF_SWEET_STRAWBERRY;
	}

	protected override void sendOnPositions (GameObject dish)
	{
		for (int i = 1; i < PlayerPrefs.GetInt (GameConstants.upgradeStrawberryMakingCount, 1); i++) {
			GameObject cup = Instantiate (dish, transform.position, Quaternion.identity);
			cup.name = dish.name;
			cup.GetComponent<Dessert> ().getReady (this);
			base.sendOnPositions (cup);
		}
		base.sendOnPositions (dish);
	}
}
