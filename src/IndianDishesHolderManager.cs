using UnityEngine;

/// <summary>
/// Fans boosts and upgrades out to the holders of worlds 2 and 3 (onion and sheera plates),
/// which PlateManager's auto-serve leaves out.
/// </summary>
public class IndianDishesHolderManager : MonoBehaviour {

	[Header ("Scripts")]
	public IndianDishHolder[] holders = new IndianDishHolder[0];

	public void upgradeItems ()
	{
		for (int i = 0; i < holders.Length; i++) {
			holders [i].upgradeItems ();
		}
	}

	/// <summary> Holders then pass their items on without waiting for a tap. </summary>
	public void activeInstantCooking ()
	{
		for (int i = 0; i < holders.Length; i++) {
			holders [i].isInstantCook = true;
		}
	}

	public void autoServePowerUpisActive ()
	{
		for (int i = 0; i < holders.Length; i++) {
			holders [i].autoServePowerUpisActive ();
		}
	}

	public void serveReadyItems ()
	{
		for (int i = 0; i < holders.Length; i++) {
			holders [i].serveReadyItems ();
		}
	}
}
