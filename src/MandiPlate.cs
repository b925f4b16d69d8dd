using UnityEngine;

/// <summary>
/// Takes MandiRice and MandiMeat (either first), then the salad AdOn2_4, then AdOn4_4; PlateManager
/// marks isMandiSaledPlaced and isAdOn2Added before handing each over.
/// </summary>
public class MandiPlate : MeatPlate {

	public bool isMandiSaledPlaced;

	protected override bool isMeat (GameObject item)
	{
		return item.GetComponent<MandiMeat> () != null;
	}

	public bool canAd_AdOnOf3_ofMandi ()
	{
		return isMainItemPlaced && isMeatPlaced && !isMandiSaledPlaced && !isSentToCustomer;
	}

	public bool canAd_AdOnOf4_ofMandi ()
	{
		return isMandiSaledPlaced && !isAdOn2Added && !isSentToCustomer;
	}

	public override void doFreePlates ()
	{
		base.doFreePlates ();
		isMandiSaledPlaced = false;
	}
}
