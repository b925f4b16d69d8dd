using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


/// <summary>
/// Tapping a cupcake gives one to a waiting customer and uses up one from the stored count.
/// </summary>
public class CupCakes : TappingItems {
	// It inherits from TappingItems so that we can control input from Single Script and Not
	// from all individual scripts.

	//================================================================= Public Variables

	// Managers
	[Header ("Managers")]
	public GameManager gameManager;

	// Transforms
	[Header ("Transforms")]
	public Transform parent;
	public GameObject dialogue;

	// Other Varaibls.
	[Header ("Other Variables")]
	public int waitingCustomerNumber;

	// UI Elements
	[Header ("UI Elements")]
	public Text cupcakeText;

	//================================================================= Private Variables

	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start () {
	}
    public void DoActiveItems()
    {
        // An empty stock is refilled to 5 each time this runs, so the count is never 0 once this
        // has been called.
        if (ItemsEconomy.instance.SET_GET_TOTAL_CUPCAKE_OF_GAME == 0)
        {
            ItemsEconomy.instance.SET_GET_TOTAL_CUPCAKE_OF_GAME = 5;
        }
        cupcakeText.text = ItemsEconomy.instance.SET_GET_TOTAL_CUPCAKE_OF_GAME.ToString();
        // Check If Item Is Unlock Or Not
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + transform.name) == 1 || byDefaultUnlock)
        {
            gameObject.SetActive(true);
        }
        // Disabled If Still Locked
        else
        {
            gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// Raises the button Callback.
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public override  void OnPointerClick (PointerEventData eventData)
	{
		// Get Number Of customer waiting.
		waitingCustomerNumber = gameManager.isAnyCustomerWaiting ();



		// Check If A Customer Is Waiting And Cupcakes Are Available
		if (waitingCustomerNumber != 10 && ItemsEconomy.instance.SET_GET_TOTAL_CUPCAKE_OF_GAME > 0) {

			// Subtract 1 Cupcake
			ItemsEconomy.instance.SUBTRACT_TOTAL_CUPCAKE_OF_GAME(1);

			// Change Text
			cupcakeText.text = (ItemsEconomy.instance.SET_GET_TOTAL_CUPCAKE_OF_GAME).ToString ();

			// Call giveCuppcakeToCustomer
			GameObject cupcakeCopy = Instantiate (transform.gameObject, transform.position, Quaternion.identity);
			cupcakeCopy.transform.SetParent (parent);
			cupcakeCopy.GetComponent<Image> ().SetNativeSize ();
			cupcakeCopy.transform.localScale = Vector3.one;
			// The CupCakes script is removed from the clone so the flying copy cannot be tapped
			// and spend another cupcake.
			Destroy (cupcakeCopy.GetComponent<CupCakes> ());
			gameManager.giveCupCakeToCustomer (cupcakeCopy, waitingCustomerNumber);
		}

	}

}
