/// <summary>
/// Vegetable add-on (brokely) of the tempora plates, once rice and meat are in; its price is the one
/// TemporaSaladUpgrade raises.
/// </summary>
public class AdOn2_5 : VegitableAdOn {

	public override void upgradeItem ()
	{
		priceOfItem = ItemsEconomy.instance.PRICE_OF_TEMPORA_BROKELY;
	}
}
