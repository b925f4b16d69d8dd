using UnityEngine;

/// <summary>
/// Base of the tempora stoves (world 5): the first stove (unlockedNumber 1) is always there, stove n
/// once tier n-1 of its upgrade is bought (flag unlockKey + (n-1)), hidden till then; timers come
/// from ItemsEconomy.
/// </summary>
public class TemporaStove : Stove {

	protected virtual string unlockKey () { return ""; }

	public override void upgradeItems ()
	{
		isLocked = unlockedNumber > 1 && PlayerPrefs.GetInt (unlockKey () + (unlockedNumber - 1), 0) == 0;
		gameObject.SetActive (!isLocked);
	}
}
