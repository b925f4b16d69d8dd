using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


/// <summary>
/// Tapping spawns a copy of this bun as a dish and hands it to the BunManager.
/// </summary>
public class Bun : TappingItems {
	// It inherits from TappingItems so that we can control input from Single Script and Not
	// from all individual scripts.


	//=============================================================== Public Variables
	[Header ("Managers")]
	public BunManager bunManager;

	[Header ("GameObjects")]
	public GameObject bunObjects;
	public GameObject parent;

	// For UI Stuff.
	[Header ("UI Stuff")]
	public Sprite bunImages;
    public Sprite[] upgradedBunImage;

	[Header ("other Variables")]
    public int unlockedNumber;

	//=============================================================== Private Variables

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start () {
		
	}

	// Upgrade Particular Item
	public virtual void upgradeItem() {}

	/// <summary>
	/// Raises the button Callback
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public override  void OnPointerClick(PointerEventData eventData)
	{
		// Check is the item is Clickable.
		if (isClickable) {

			// Create All Foods Item/objects
            bunObjects = Instantiate(gameObject, transform.position, Quaternion.identity);
            // The copy takes the plain bun sprite, not the one on the tapped item.
            bunObjects.GetComponent<Image>().sprite = bunImages;
            
            // Set Parent To It.
            bunObjects.transform.SetParent(parent.transform);
                
            // Set The Local Scale.
            bunObjects.transform.localScale = Vector3.one;
            
            // Set Native Size.
            bunObjects.GetComponent<Image>().SetNativeSize();

			// Turn Off Raycast  So that it not interfere with other object.
			bunObjects.GetComponent<Image>().raycastTarget = false;

			// But If It Is SausagesBun
			if(transform.GetComponent<SausagesBun>() != null)
			{
				// Update Price To Factor
				bunObjects.GetComponent<SausagesBun>().priceOfItem = ItemsEconomy.instance.PRICE_OF_HOT_DOG;

				// Update Name To Item name
				bunObjects.GetComponent<SausagesBun>().nameOfItem = "V-P";
			}

			// Else If This Is Patty Bun
			else
			{
				// Update Price To Factor
				bunObjects.GetComponent<PattyBun>().priceOfItem = ItemsEconomy.instance.PRICE_OF_PATTY_BUN;

				// Update Name To Item name
				bunObjects.GetComponent<PattyBun>().nameOfItem = "V-T";
			}

			// Hand The New Bun To The Manager
			bunManager.clickOnBun(bunObjects);
		}
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update () {
		
	}
}
