using UnityEngine;
using DG.Tweening;

/// <summary>
/// The glasses on the table (isDrink). The Juicer (world 0) pours into them where they stand; the
/// soda machine (world 1) takes one under its tap and hands it back through
/// placeSodaGlassOnTable. Only glasses of the active table are used.
/// </summary>
public class GlassHolderManager : MonoBehaviour {

	[Header ("Managers")]
	public GameManager gameManager;

	[Header ("Scripts")]
	public Glass[] glasses;

	/// <summary> The first empty glass of the active table that nothing is filling, or null. </summary>
	public Glass getEmptyGlass ()
	{
		foreach (Glass glass in glasses) {
			if (glass.gameObject.activeInHierarchy && !glass.isFilled && !glass.isBusy && !glass.isSentToCustomer) {
				return glass;
			}
		}
		return null;
	}

	/// <summary> Glasses have nothing to upgrade. </summary>
	public void upgradeGlassHolders ()
	{
	}

	public void glassFilled ()
	{
		serveReadyItems ();
	}

	/// <summary> The filled soda glass goes back to its place on the table. </summary>
	public void placeSodaGlassOnTable (GameObject glass)
	{
		glass.transform.DOMove (glass.GetComponent<Glass> ().originalPosition.position, .3f).OnComplete (() => {
			glassFilled ();
		});
	}

	public void autoServePowerUpisActive ()
	{
		foreach (Glass glass in glasses) {
			glass.autoServePowerUpisActive ();
		}
	}

	public void serveReadyItems ()
	{
		foreach (Glass glass in glasses) {
			glass.serveAuto ();
		}
	}
}
