using UnityEngine;

/// <summary>
/// Takes TemporaRice and TemporaMeat (either first), then the brokely AdOn2_5, then AdOn4_5;
/// PlateManager marks isTemporaBrokelyPlaced and isAdOn2Added before handing each over. The first
/// plate (unlockedNumber 1) is always there, plate n once tier n-1 of TemporaPlatesUpgrade is bought.
/// </summary>
public class TemporaPlate : MeatPlate {

	public bool isTemporaBrokelyPlaced;

	protected override bool isMeat (GameObject item)
	{
		return item.GetComponent<TemporaMeat> () != null;
	}

	public override void upgradeItems ()
	{
		isLocked = unlockedNumber > 1 && PlayerPrefs.GetInt (GameConstants.unlockTemporaPlate + (unlockedNumber - 1), 0) == 0;
		lockOfPlate.SetActive (isLocked);
	}

	public bool canAd_AdOnOf3_ofTempora ()
	{
		return isMainItemPlaced && isMeatPlaced && !isTemporaBrokelyPlaced && !isSentToCustomer;
	}

	public bool canAd_AdOnOf4_ofTempora ()
	{
		return isTemporaBrokelyPlaced && !isAdOn2Added && !isSentToCustomer;
	}

	public override void doFreePlates ()
	{
		base.doFreePlates ();
		isTemporaBrokelyPlaced = false;
	}
}
