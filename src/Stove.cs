using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every stove. getItem puts a raw item (a CookingItem) on it; the item cooks for
/// cookingTime (at once with isInstantCook), then burns after burningTime unless isAutoOn (the
/// no-burn boost). The stove is free again once its item leaves (to a plate or the bin).
/// Subclasses only change what differs (timers read from ItemsEconomy, a cover, ...).
/// </summary>
public class Stove : MonoBehaviour {

	[Header ("Managers")]
	public StoveManager stoveManager;

	[Header ("GameObjects")]
	public CookingItem itemOnStove;
	public Image cookingBar;

	[Header ("Other Variables")]
	public bool isFree = true;
	public bool isLocked;
	public bool isAutoOn;
	public bool isInstantCook;
	public int unlockedNumber;
	public float cookingTime = 5f;
	public float burningTime = 6f;
	public float timer;

	/// <summary> Side target number reported when an item burns. </summary>
	public static int sideTargetOfBurnt = 1;

	public virtual float getCookingTime () { return cookingTime; }
	public virtual float getBurningTime () { return burningTime; }

	/// <summary> Stoves with nothing to upgrade keep this empty (tempora stoves unlock by tier). </summary>
	public virtual void upgradeItems ()
	{
	}

	public virtual void getItem (GameObject item)
	{
		isFree = false;
		timer = 0;
		item.transform.SetParent (transform);
		item.transform.localPosition = Vector3.zero;
		item.transform.localScale = Vector3.one;
		CookingItem cookingItem = item.GetComponent<CookingItem> ();
		itemOnStove = cookingItem;
		cookingItem.stove = this;
		cookingItem.isClickable = true;
		cookingItem.GetComponent<Image> ().sprite = cookingItem.rawImage;
		cookingBar.fillAmount = 0;
	}

	/// <summary> Called by the item when it leaves the stove. </summary>
	public virtual void itemLeft ()
	{
		itemOnStove = null;
		isFree = true;
		timer = 0;
		cookingBar.fillAmount = 0;
	}

	/// <summary> Throws away whatever is on the stove and frees it. </summary>
	public virtual void doFreeStoves ()
	{
		if (itemOnStove != null) {
			Destroy (itemOnStove.gameObject);
		}
		itemLeft ();
	}

	protected virtual void Update ()
	{
		if (itemOnStove == null) {
			if (!isFree)
				itemLeft ();
			return;
		}
		CookingItem cookingItem = itemOnStove;
		if (cookingItem.isBurnt)
			return;
		timer += Time.deltaTime;
		if (!cookingItem.isCooked) {
			cookingBar.fillAmount = System.Math.Min (1f, timer / getCookingTime ());
			if (isInstantCook || timer >= getCookingTime ()) {
				timer = 0;
				cookingItem.setCooked ();
			}
		} else if (isAutoOn) {
			timer = 0;
		} else {
			cookingBar.fillAmount = 1 - System.Math.Min (1f, timer / getBurningTime ());
			if (timer >= getBurningTime ()) {
				cookingItem.setBurnt ();
				stoveManager.itemIsBurnt (sideTargetOfBurnt);
			}
		}
	}
}
