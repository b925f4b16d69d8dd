using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A plate that holds one item until tapped (OnionPlate, SheeraPlate), then hands it on to a
/// serving plate; when no plate takes it, it keeps it. With auto-serve or instant cooking on, it
/// hands the item on by itself as soon as it gets it; auto-serve also tries again each time the
/// game serves ready items (when a customer's order opens). Taps stay on either way.
/// </summary>
public abstract class IndianDishHolder : Plate {

	[Header ("Holder")]
	public bool isInstantCook;
	protected GameObject itemOnPlate;

	/// <summary> Gives the item to a serving plate; true when one took it. </summary>
	protected abstract bool handOn (GameObject item);

	protected void holdItem (GameObject item)
	{
		SoundManager._instance.placePlateSound (1);
		itemOnPlate = item;
		isMainItemPlaced = true;
		item.transform.SetParent (parentOfItems);
		item.transform.position = positionOfItems.position;
		item.transform.localScale = Vector3.one;
		item.GetComponent<Image> ().raycastTarget = false;
		item.GetComponent<TappingItems> ().isClickable = false;
		if (isAutoServeOn || isInstantCook) {
			handOnItem ();
		}
	}

	public void handOnItem ()
	{
		if (isMainItemPlaced && handOn (itemOnPlate)) {
			itemOnPlate = null;
			isMainItemPlaced = false;
		}
	}

	public override void OnPointerClick (PointerEventData eventData)
	{
		handOnItem ();
	}

	public override void autoServePowerUpisActive ()
	{
		isAutoServeOn = true;
	}

	public override void serveAutoITem ()
	{
		if (isAutoServeOn) {
			handOnItem ();
		}
	}

	public override void doFreePlates ()
	{
		base.doFreePlates ();
		itemOnPlate = null;
	}
}
