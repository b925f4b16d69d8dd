using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Base of every raw item that cooks on a stove (Patty, Fish, Dosa, ShawarmaMeat, ...).
/// The item on the counter, tapped, sends a copy of itself to a stove; the copy cooks there
/// (the stove sets isCooked, then isBurnt) and, tapped, goes to a plate when cooked or to the
/// bin when burnt. The stove frees itself once its item is no longer its child.
/// </summary>
public class CookingItem : TappingItems {

	[Header ("Managers")]
	public CookingItemManager cookingItemManager;

	[Header ("UI Stuff")]
	public Sprite rawImage;
	public Sprite cookedImage;
	public Sprite burntImage;

	[Header ("Other Variables")]
	public Stove stove;
	public bool isCooked;
	public bool isBurnt;
	/// <summary> Hidden until a level unlocks it (GameManager saves the unlock under its name). </summary>
	public bool isUnlockedByLevel;

	/// <summary> Side target number reported when a burnt item is thrown in the bin. </summary>
	public static int sideTargetOfBin = 3;

	/// <summary> Items with nothing to upgrade only show or hide by their level unlock. </summary>
	public virtual void upgradeItem ()
	{
		if (isUnlockedByLevel)
			gameObject.SetActive (PlayerPrefs.GetInt (GameConstants.unlockItemsStatus + name, 0) == 1);
	}

	/// <summary>
	/// Counter item: a copy goes through CookingItemManager to a stove (StoveManager destroys the
	/// copy when no stove takes it). On a stove: cooked goes to a plate, burnt goes to the bin.
	/// </summary>
	public override void OnPointerClick (PointerEventData eventData)
	{
		if (!isClickable)
			return;
		if (stove == null) {
			GameObject copy = Instantiate (gameObject, transform.position, Quaternion.identity);
			copy.name = name;
			copy.transform.SetParent (transform.parent);
			copy.transform.localScale = Vector3.one;
			cookingItemManager.assignMeatToStove (copy);
		} else if (isBurnt) {
			throwInBin ();
		} else if (isCooked) {
			Transform before = transform.parent;
			cookingItemManager.placeMeatInPlate (gameObject);
			// The plate took the item when it moved it away from the stove.
			if (transform.parent != before) {
				leaveStove ();
			}
		}
	}

	/// <summary> Frees the stove and stops being tappable as a stove item. </summary>
	public void leaveStove ()
	{
		if (stove != null) {
			stove.itemLeft ();
		}
		stove = null;
		isClickable = false;
	}

	public virtual void throwInBin ()
	{
		SoundManager._instance.itemThrowSound (1f);
		leaveStove ();
		cookingItemManager.itemIsInBin (sideTargetOfBin);
		Destroy (gameObject);
	}

	/// <summary> Called by the stove when the cooking time is over. </summary>
	public virtual void setCooked ()
	{
		isCooked = true;
		GetComponent<Image> ().sprite = cookedImage;
	}

	/// <summary> Called by the stove when the burning time is over. </summary>
	public virtual void setBurnt ()
	{
		isBurnt = true;
		GetComponent<Image> ().sprite = burntImage;
	}
}
