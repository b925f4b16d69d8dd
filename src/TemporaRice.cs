/// <summary>
/// Raw tempora rice (world 5): its price is the one TemporaRiceUpgrade raises.
/// </summary>
public class TemporaRice : CookingItem {

	public override void upgradeItem ()
	{
		base.upgradeItem ();
		priceOfItem = ItemsEconomy.instance.PRICE_OF_TEMPORA_RICE;
	}
}
