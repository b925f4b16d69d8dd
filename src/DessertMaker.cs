using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// An oven (CakeMaker, PieMaker): tapped, it bakes for timeOfBaking (at once with the instant-cook
/// boost), then makes a dish from its template and hands it on to the holders.
/// </summary>
public abstract class DessertMaker : TappingItems {

	[Header ("Managers")]
	public GameManager gameManager;

	[Header ("UI Stuff")]
	public Image bakingBar;

	[Header ("Other Variables")]
	public float timeOfBaking = 4f;
	public float timer;
	public bool isBaking;
	public bool isInstantCook;

	/// <summary> Nothing of the oven upgrades (the cake reads its upgraded price itself). </summary>
	public virtual void upgradeItem ()
	{
	}

	/// <summary> The dish this oven makes copies of (the holder manager's cake or pie). </summary>
	protected abstract Dessert template ();

	/// <summary> Hands the new dish to the holders. </summary>
	protected abstract void sendOnPositions (GameObject dish);

	public override void OnPointerClick (PointerEventData eventData)
	{
		if (isClickable && !isBaking) {
			SoundManager._instance.itemTapSound (1f);
			isBaking = true;
			timer = 0;
		}
	}

	void Update ()
	{
		if (!isBaking) {
			return;
		}
		timer += Time.deltaTime;
		bakingBar.fillAmount = System.Math.Min (1f, timer / timeOfBaking);
		if (isInstantCook || timer >= timeOfBaking) {
			isBaking = false;
			bakingBar.fillAmount = 0;
			GameObject dish = Instantiate (template ().gameObject, transform.position, Quaternion.identity);
			dish.name = template ().name;
			dish.SetActive (true);
			dish.GetComponent<Dessert> ().getReady (this);
			sendOnPositions (dish);
		}
	}
}
