/// <summary>
/// Raw tempora meat (world 5): its price is the one TemporaMeatUpgrade raises.
/// </summary>
public class TemporaMeat : CookingItem {

	public override void upgradeItem ()
	{
		base.upgradeItem ();
		priceOfItem = ItemsEconomy.instance.PRICE_OF_TEMPORA_MEAT;
	}
}
