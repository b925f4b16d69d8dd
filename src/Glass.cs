using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A glass on the table (GlassHolderManager): filled from the Juicer or the soda machine, it takes
/// the drink's name as its product id and the drink's price; tapped, it goes to the customers, and
/// once served it comes back empty to its place.
/// </summary>
public class Glass : OrderServingScript {

	[Header ("Managers")]
	public GlassHolderManager glassHolderManager;

	[Header ("Positions")]
	public Transform originalPosition;

	[Header ("UI Stuff")]
	public Sprite emptyImage;
	public Sprite filledImage;

	[Header ("Other Variables")]
	public bool isFilled;
	public bool isBusy;

	private Coroutine autoServeCoroutine;

	public void fillGlass (TappingItems drink)
	{
		isFilled = true;
		isBusy = false;
		idOfProduct = drink.nameOfItem;
		priceOfServingItem = drink.priceOfItem;
		GetComponent<Image> ().sprite = filledImage;
	}

	public override void OnPointerClick (PointerEventData eventData)
	{
		if (isClickable && isFilled && !isSentToCustomer) {
			glassHolderManager.gameManager.clickedOnItemForServing (gameObject);
		}
	}

	public override void onServingAction ()
	{
		isFilled = false;
		isSentToCustomer = false;
		GetComponent<Image> ().sprite = emptyImage;
		transform.position = originalPosition.position;
		transform.localScale = Vector3.one;
	}

	/// <summary> With auto-serve on, a filled glass serves itself after half a second. </summary>
	public void serveAuto ()
	{
		if (isAutoServeOn && isFilled && !isSentToCustomer && gameObject.activeInHierarchy) {
			if (autoServeCoroutine != null) {
				StopCoroutine (autoServeCoroutine);
			}
			autoServeCoroutine = StartCoroutine (serveGlassAuto ());
		}
	}

	IEnumerator serveGlassAuto ()
	{
		yield return new WaitForSeconds (0.5f);
		glassHolderManager.gameManager.clickedOnItemForServing (gameObject);
	}
}
