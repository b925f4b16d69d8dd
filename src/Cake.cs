/// <summary>
/// The cake: its price is the cake price that CakeCoinsUpgrade raises.
/// </summary>
public class Cake : Dessert {

	public override void getReady (DessertMaker maker)
	{
		base.getReady (maker);
		priceOfServingItem = ItemsEconomy.instance.PRICE_OF_CAKE;
	}
}
