using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// The soda machine of world 1: tapped, it takes the first empty glass under its tap, pours for
/// timeOfPouring and hands the glass back to the table holding nameOfItem ("Soda") at priceOfItem.
/// </summary>
public class Jicer_Soda_Manager : TappingItems {

	[Header ("Managers")]
	public GameManager gameManager;

	[Header ("Positions")]
	public Transform pouringPosition;

	[Header ("Other Variables")]
	public float timeOfPouring = 2f;
	public bool isBusy;

	/// <summary> Nothing of the soda machine upgrades. </summary>
	public void upgradeItem ()
	{
	}

	public override void OnPointerClick (PointerEventData eventData)
	{
		if (isClickable) {
			gameManager.fillSodaGlass ();
		}
	}

	public void startPouingOfJuicer ()
	{
		Glass glass = gameManager.glassHolderManager.getEmptyGlass ();
		if (isBusy || glass == null) {
			return;
		}
		SoundManager._instance.itemTapSound (1f);
		isBusy = true;
		glass.isBusy = true;
		glass.transform.DOMove (pouringPosition.position, .3f).OnComplete (() => {
			StartCoroutine (pourSoda (glass));
		});
	}

	IEnumerator pourSoda (Glass glass)
	{
		yield return new WaitForSeconds (timeOfPouring);
		glass.fillGlass (this);
		isBusy = false;
		gameManager.sendSodaGlassOnPositions (glass.gameObject);
	}
}
