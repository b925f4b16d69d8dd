using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A baked dish (Cake, Pie) sitting in its holder: tapped, it goes to the customers; served, it
/// leaves the holder free. Made from the holder manager's template by a DessertMaker.
/// </summary>
public class Dessert : OrderServingScript {

	public DessertHolder holder;

	/// <summary> Fresh from the maker: named and priced as the maker says. </summary>
	public virtual void getReady (DessertMaker maker)
	{
		idOfProduct = maker.nameOfItem;
		priceOfServingItem = maker.priceOfItem;
	}

	public override void OnPointerClick (PointerEventData eventData)
	{
		if (isClickable && holder != null && !isSentToCustomer) {
			holder.dessertHolderManager.gameManager.clickedOnItemForServing (gameObject);
		}
	}

	public override void onServingAction ()
	{
		holder.doFreeSpaces ();
	}
}
