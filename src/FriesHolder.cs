using UnityEngine;

/// <summary>
/// A place on the table for one dish of the world 4 and 5 makers (hummus, sweet strawberry), given
/// by FriesHolderManager.placeFriessOnTable and served as DessertHolder serves. Shown and taking
/// dishes once unlocked: by default or by a level, as stoves are.
/// </summary>
public class FriesHolder : DessertHolder {

	public bool byDefaultUnlock;

	public void placeFriesOnPosition (GameObject fries)
	{
		placeOnPosition (fries);
	}

	public override void upgradeItem ()
	{
		isLocked = !byDefaultUnlock && PlayerPrefs.GetInt (GameConstants.unlockItemsStatus + name, 0) == 0;
		gameObject.SetActive (!isLocked);
	}
}
