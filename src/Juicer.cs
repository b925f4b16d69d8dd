using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// The juicer of world 0: tapped, its jug goes to the first empty glass, pours for timeOfJuicing
/// and comes back; the glass then holds a drink named nameOfItem ("Juice") priced priceOfItem.
/// </summary>
public class Juicer : TappingItems {

	[Header ("Managers")]
	public GameManager gameManager;

	[Header ("Positions")]
	public Transform jug;
	public Transform jugPosition;

	[Header ("Other Variables")]
	public float timeOfJuicing = 2f;
	public bool isBusy;

	/// <summary> Nothing of the juicer upgrades. </summary>
	public void upgradeItem ()
	{
	}

	public override void OnPointerClick (PointerEventData eventData)
	{
		if (isClickable && !isBusy) {
			Glass glass = gameManager.glassHolderManager.getEmptyGlass ();
			if (glass != null) {
				SoundManager._instance.itemTapSound (1f);
				gameManager.jugFillGlass (glass.gameObject);
			}
		}
	}

	public void jugFillGlass (GameObject glass)
	{
		isBusy = true;
		Glass glassToFill = glass.GetComponent<Glass> ();
		glassToFill.isBusy = true;
		jug.DOMove (glass.transform.position, .3f).OnComplete (() => {
			StartCoroutine (pourJuice (glassToFill));
		});
	}

	IEnumerator pourJuice (Glass glass)
	{
		yield return new WaitForSeconds (timeOfJuicing);
		glass.fillGlass (this);
		gameManager.glassFilled ();
		gameManager.placeJugOnOriginalPlace ();
	}

	public void placeJugOnOriginalPlace ()
	{
		jug.DOMove (jugPosition.position, .3f).OnComplete (() => {
			isBusy = false;
		});
	}
}
