using UnityEngine;

/// <summary>
/// Takes, in this order: patty, bun (V-T), AdOn1, AdOn3. The bun counts as isAdOn1Added, which
/// PlateManager.placePattyBun reads, so a second bun goes to the next plate; AdOn1 goes on the bun
/// alone, AdOn3 after AdOn1.
/// </summary>
public class PattyPlate : ServingPlate {

	/// <summary> PlateManager calls it on its PattyPlate array, so this one runs. </summary>
	public new void placeBun (GameObject buns)
	{
		isAdOn1Added = true;
		base.placeBun (buns);
	}

	public override bool canAdOnAdded ()
	{
		return isAdOn1Added && orderNames.Count == 2 && !isSentToCustomer;
	}

	public override bool canAd_AdOnOf1 ()
	{
		return orderNames.Count == 3 && base.canAd_AdOnOf1 ();
	}
}
