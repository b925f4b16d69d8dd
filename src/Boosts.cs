using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared base for boosts. Subclasses override the virtual hooks and use the Common helpers below.
/// </summary>
public class Boosts : MonoBehaviour {
    //=================================================================== Public Variables
    [Header ("Manager")]
	public BoostsManager boostsManager;
    

    [Header ("UI")]
	public Sprite changeImage;
	public Text textForNumberOfBoosts;

	[Header ("Other Variable")]
	public int priceOfBoost;
    public int boostNumber;
    public int numberOfBoostsAvailable;
    public bool unlocked;

	// Other Varbile
	public bool isBuy;
    public bool isFirstTry;
    public string textForStatemt;
    public string unlockReqString;
    public float priceFactor = 1f;
    //=================================================================== Private Vargi

    private void Start () { }

	/// <summary>
	/// Sets the boost values.
	/// </summary>
	public virtual void SetBoostValues() { }

	/// <summary>
	/// Raises if the ClickOnBoost function
	/// </summary>
	public virtual void clickOnBoost() { }

	/// <summary>
	/// Changes the image and shows number of boosts.
	/// the boost is made available.
	/// </summary>
	public virtual void boostItem() { }

	/// <summary>
	/// Functions tells when the boost is not in use , 
	/// it also just shows what to do regarding UI
	/// </summary>
	public virtual void unBoostItem() { }



	/// 
	/// 
	/// COMMON THING
	/// BECAUSE MOST FUNCTIONALITY IS SAME AND SO COULD BE INHERITED
	/// 
	/// 



	public void boostItemCommon() {
		// Set isBuy To True
		isBuy = true;

		// Active Item Object
		transform.GetChild (0).gameObject.SetActive (true);
		// Same child layout as elsewhere: child 0 is the in-use view and child 1 is the idle view
		// with the count.
		transform.GetChild (1).gameObject.SetActive (false);
	}

	/// <summary>
	/// Shows the current numberOfBoostsAvailable, so set that value before calling this.
	/// </summary>
	public void unBoostItemCommon() {
		// Set isBuy To false
		isBuy = false;

		// set numberOfBoosts in Text
		textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString ();

		// Change Image
		transform.GetChild (0).gameObject.SetActive (false);
		transform.GetChild (1).gameObject.SetActive (true);
	}
}
