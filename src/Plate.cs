/*
 * Extends the serving base with a stack of items placed under parentOfItems. placeBun puts a bun
 * at the bottom and records its name, and doFreePlates empties the stack and resets the order
 * state. With auto-serve on and a main item placed, serveAutoITem hands the plate to PlateManager
 * after half a second.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using System.Collections;

public class Plate : OrderServingScript {

	[Header("Managers")]
	public PlateManager plateManager;

	[Header ("Positions")]
	public Transform originalPosition;
	public Transform positionOfItems;
	public Transform parentOfItems;
	public Transform trash;
	public GameObject lockOfPlate;

	[Header("Other Variables")]
	public string nameOfItem;
	public bool isAdOn3Added;
	public bool isMainItemPlaced;
	public bool isLocked;
	public bool isUpgraded;
	public int unlockedNumber;
	public int doubleTap;
	public int priceOfItems;

	public Coroutine doubleTapCorouitne;
	private Coroutine autoServeCoroutine;


	private void Start () 
	{

	}

	public virtual void upgradeItems ()
	{

	}


	public void placeBun (GameObject buns)
	{
		SoundManager._instance.placePlateSound (1);
		buns.transform.SetParent (parentOfItems);
		// Sibling index 0 makes the bun render first, so items added later draw on top of it.
		buns.transform.SetSiblingIndex (0);
		buns.transform.position = positionOfItems.position;
		buns.GetComponent<Animation> ().Play ();
		orderNames.Add (buns.GetComponent<TappingItems> ().nameOfItem);
	}
	public virtual void placeItem (GameObject item)
	{

	}

	public virtual void stopDoubleTapCoroutine ()
	{
		
	}

	public virtual void increaseDoubleTapCounter ()
	{

	}
	public virtual void doFreePlates()
	{
		// Destroy takes effect at the end of the frame, so childCount stays the same while this
		// loop walks it.
		for (int i = 0; i < parentOfItems.transform.childCount; i++) 
		{
			Destroy (parentOfItems.transform.GetChild (i).gameObject);
		}
		idOfProduct = "";
		orderNames.Clear ();
		isMainItemPlaced = false;
		isAdOn3Added = false;
	}

	public override void autoServePowerUpisActive ()
	{
		base.autoServePowerUpisActive ();

	}
	public void serveReadyItems ()
	{
		serveAutoITem ();
	}

	public virtual void serveAutoITem()
	{
		if (isAutoServeOn && gameObject.activeSelf && isMainItemPlaced) {
			// Restarting the coroutine means several calls within half a second produce a single
			// serve.
			if (autoServeCoroutine != null) {
				StopCoroutine (autoServeCoroutine);
			}
			autoServeCoroutine = StartCoroutine (servePlateAuto ());
		}
	}

	IEnumerator servePlateAuto()
	{
		yield return new WaitForSeconds (0.5f);
		plateManager.clickedOnPlate (this.gameObject);
	}
}
