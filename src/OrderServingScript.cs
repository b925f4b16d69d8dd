/*
 * Base for clickable serving items. It holds the product id, price, order item names and state
 * flags, and leaves empty virtual hooks for subclasses to override.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class OrderServingScript : MonoBehaviour, IPointerClickHandler {

	public string idOfProduct;

	public int priceOfServingItem;

	public bool isDrink;
	public bool isSentToCustomer;
	public bool isClickable;
	public bool isAutoServeOn;

	public int PRICE_OF_SERVING_ITEM
	{
		set { priceOfServingItem = value; }
		get { return priceOfServingItem; }
	}
	public List<string> orderNames = new List<string>();


	public virtual void OnPointerClick (PointerEventData eventData)
	{
		
	}
	private void Start ()
	{
		Debug.Log (this.gameObject.name);
	}

	public virtual void resetProductID()
	{
		idOfProduct = "";
	}
	public virtual void onServingAction()
	{

	}

	/// <summary>
	/// With auto-serve on, the item no longer takes player clicks.
	/// </summary>
	public virtual void autoServePowerUpisActive()
	{
		isAutoServeOn = true;
		isClickable = false;
	}
}
