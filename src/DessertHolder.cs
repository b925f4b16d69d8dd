using System.Collections;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// A place on the table for one baked dish (CakeHolder, PieHolder); free again once the dish is
/// served or cleared. With auto-serve on, the dish serves itself.
/// </summary>
public class DessertHolder : MonoBehaviour {

	[Header ("Managers")]
	public DessertHolderManager dessertHolderManager;

	[Header ("Other Variables")]
	public Dessert dessert;
	public bool isFree = true;
	public bool isLocked;

	private Coroutine autoServeCoroutine;

	/// <summary> Holders have nothing to upgrade. </summary>
	public virtual void upgradeItem ()
	{
	}

	public void placeOnPosition (GameObject dish)
	{
		isFree = false;
		dessert = dish.GetComponent<Dessert> ();
		dessert.holder = this;
		dish.transform.SetParent (transform);
		dish.transform.localScale = Vector3.one;
		dish.transform.DOMove (transform.position, .3f).OnComplete (() => {
			serveAuto ();
		});
	}

	public void serveAuto ()
	{
		if (dessert != null && dessert.isAutoServeOn && !dessert.isSentToCustomer) {
			if (autoServeCoroutine != null) {
				StopCoroutine (autoServeCoroutine);
			}
			autoServeCoroutine = StartCoroutine (serveDessertAuto ());
		}
	}

	IEnumerator serveDessertAuto ()
	{
		yield return new WaitForSeconds (0.5f);
		dessertHolderManager.gameManager.clickedOnItemForServing (dessert.gameObject);
	}

	public void autoServePowerUpisActive ()
	{
		if (dessert != null) {
			dessert.autoServePowerUpisActive ();
		}
	}

	public void doFreeSpaces ()
	{
		if (dessert != null) {
			Destroy (dessert.gameObject);
		}
		dessert = null;
		isFree = true;
	}
}
