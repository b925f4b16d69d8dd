using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Power-up button for auto-serving cooked items. Free use, bought use, and stored uses all go
/// through boostItem, which calls into PowerUp.
/// </summary>
public class AutoServeCustomerBoost : MonoBehaviour {

	//=================================================================== Public Variables

	// Power Up Manager Mainly Responsible For Serve 
	public PowerUp powerUp;

	// Dialogues
	public GameObject infoDialogue;
	public GameObject buyDialogue;
	public GameObject shopDialogue;

	// Buttons
	public GameObject buyGemsButton;
	public GameObject buyBoostButton;
	public GameObject buyFreeButton;


	// GameObjects
	public GameObject moreCoinsRequiredObject;
	public GameObject dialogueInformationPart;

	// Price Of PowerUp
	public int priceOfPowerUp;

	// Texts
	public Text infoText;
	public Text buyInfoText;
	public Text textOfInformation;
	public Text textForNumberOfBoosts;

	//Bool
	public bool isUnlocked;
	public bool isActive;

	// Other Varaibles
	public int buyStatus;
	public int numberOfBoostAvailable;

	//particles Parent
	public GameObject Particles;

	/// <summary>
	/// Static so the rewarded-ad callback can tell this request apart from others. It is set when
	/// the ad is requested and is never cleared in this class.
	/// </summary>
	public static bool IsAutoServer;

	//Background
	public GameObject HighlightBG;

	//=================================================================== Private Variables

	private bool isFreeForUse;

    /// <summary>
	/// Start this instance.
	/// </summary>
	private void Start () {
		
		// Get The Value Of Boost Available.
		numberOfBoostAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER;

		// Check If Boost Value Is   0 Then Disply "+" Else Display Number
		if (numberOfBoostAvailable < 1) {
			// With no stored boosts the counter shows "+" to invite a purchase instead of showing
			// 0.
			textForNumberOfBoosts.text = "+";
		}
		else {
			textForNumberOfBoosts.text =  numberOfBoostAvailable.ToString();
		}

		// Unlock is saved in PlayerPrefs, so once reached it lasts across sessions even if the
		// level check below fails.
		if (PlayerPrefs.GetInt (GameConstants.isautoServeCustomersUnlocked) == 1) {
			isUnlocked = true;
		} else {
			isUnlocked = false;
		}

		// Check if PowerUp is unlocked Or Not
		if (powerUp.gameManager.levelNumber >= 7 || isUnlocked) {
			
			// Level 7 or more unlocks the power-up and saves the flag, so later loads unlock it
			// from the PlayerPrefs value alone.
			isUnlocked = true;
			GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
			transform.GetChild (1).gameObject.SetActive (true);
			PlayerPrefs.SetInt (GameConstants.isautoServeCustomersUnlocked, 1);

		} else {
			// Locked state: the image is made fully transparent and the Button is disabled, so
			// clickOnPowerUp cannot fire while locked.
			GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
			GetComponent<Button> ().enabled = false;
		}
	}

	/// <summary>
	/// Order of checks: free use first, then locked, then stored boosts, then gems. An active boost
	/// ignores the tap unless it is free.
	/// </summary>
	public void clickOnPowerUp()
	{
		// Call Sound
		SoundManager._instance.buttonSound (1f);

		// Set Dialogue Information Part To Active
		dialogueInformationPart.SetActive (true);

		// Set Buy Text
		buyInfoText.text = "Auto Serve Cooked items!";

		// Update Buy Text
		buyInfoText.GetComponent<LocalizedText>().updateText ();

		// Check For Is Free For use
		if (isFreeForUse) {

			// Call Functin
			FreeBoost ();

		} else {
			
			// Call Sound
			SoundManager._instance.popDownSound (1f);

			// If PowerUp is Unlock
			if (isUnlocked) {

				// Check For Number Of Item Available
				if (numberOfBoostAvailable < 1) {

					// Check If Power UP is Active
					if (!isActive) {

						// Check If Price Of PowerUp Is Not Greater Than Game Gems
						if (priceOfPowerUp <= ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME) {
							
							// Turn On Buy Button
							textOfInformation.text = "";
							moreCoinsRequiredObject.SetActive (false);
							buyGemsButton.SetActive (false);
							buyBoostButton.SetActive (true);
							// buyStatus 0 means the player can pay with gems; 1 means gems are
							// short.
							buyStatus = 0;

							// Set Buy Text
							buyInfoText.text = "Auto Serve Cooked items!";

							// Update Buy Text
							buyInfoText.GetComponent<LocalizedText>().updateText ();

						}

						// Else Turn On Buy Gem
						else {

							// Calculate Price Required
							int shortfall = priceOfPowerUp - ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
							// Shortfall shown to the player, e.g. price 50 with 30 gems shows 20.
							textOfInformation.text = shortfall.ToString ();
							moreCoinsRequiredObject.SetActive (true);
							buyGemsButton.SetActive (true);
							buyBoostButton.SetActive (false);
							buyStatus = 1;

							// Set Buy Text
							buyInfoText.text = "Auto Serve Cooked items!";

							// Update Buy Text
							buyInfoText.GetComponent<LocalizedText>().updateText ();
						}

						// Set Active Dialouge
						buyDialogue.transform.parent.gameObject.SetActive (true);
						buyDialogue.SetActive (true);
						// Time and all tweens are paused only after the pop animation ends.
						// Pausing before that would freeze the dialogue mid-scale.
						buyDialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete (() => {
							buyDialogue.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f).OnComplete (()=>
								{
									//Time Scale
									Time.timeScale = 0f;

									//Pause All Dotween
									DOTween.PauseAll();	
								});
						});
					}
				}

				// Check of Boost Is Not Active
				else if (!isActive) {

					// Call Function
					boostItem ();	
				}
			}

			// If Power Up Is NOT UNLOCKED
			else {

				// Set Dialogue Text
				infoText.text = "Unlocks at Level 18";
				
				// Show Information
				showInformation ();
			}
		}
	}

	/// <summary>
	/// Shows the locked notice. Unlike the buy dialogue, it does not pause the game.
	/// </summary>
	private void showInformation()
	{
		//Turn Off Tutorial
		Tutorial.instance.offTutorial();

		// Set Active Dialogue
		infoDialogue.transform.parent.gameObject.SetActive (true);
		infoDialogue.SetActive (true);

		// Play Animation
		infoDialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete (()=>
			{
				infoDialogue.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f);
			});
	}
	
	/// <summary>
	/// Time and tweens are resumed first, in case an earlier dialogue left them paused. Otherwise
	/// the open animation below could not run.
	/// </summary>
	private void FreeBoost()
	{
		// * Time Scale
		Time.timeScale = 1f;

		// * Play All DoTweeens
		DOTween.PlayAll ();

		// Make Price  Of PowerUp To ZERO As its Free
		priceOfPowerUp = 0;

		// Set Value To FALSE
		isFreeForUse = false;

		// Set Text To Empty Buy Buttons To False
		textOfInformation.text = "";
		moreCoinsRequiredObject.SetActive (false);
		buyGemsButton.SetActive (false);
		// All buy buttons are hidden because nothing is charged on this path.
		buyBoostButton.SetActive (false);
		buyStatus = 0;

		// Set Dialogue Information Part To Active
		dialogueInformationPart.SetActive (true);

		// Set Active To Dialogue
		buyDialogue.transform.parent.gameObject.SetActive (true);
		buyDialogue.SetActive (true);

		// Set Buy Text
		buyInfoText.text = "Auto Serve Cooked items!";

		// Update Buy Text
		buyInfoText.GetComponent<LocalizedText>().updateText ();

		// Play Animation
		buyDialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete (() => {
			buyDialogue.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f).OnComplete (()=>
				{
					// Time Scale
					Time.timeScale = 0f;

					// Pause All Dotween
					DOTween.PauseAll();	
				});
		});
		// Sound Call WHen Boost Is Used
		SoundManager._instance.powerUpActiveSound (1f);
	}

	//===================================================================== Commom Dialogue Function

	public void clickOnOkButton()
	{
		// Request Rewarded Video
		GameObject.FindObjectOfType<SDKManager> ().AdShowRequest_Unity (SDKManager.AdType.Rewarded_Video, 10, "");

		// Show Toast
		GameObject.FindObjectOfType<SDKManager>().showToast("观看视频自动供应熟食");

		// The flag is set after the request is sent. The ad result handler in SDKManager reads it,
		// calls AutoServer and clears it.
		IsAutoServer = true;
	}

	/// <summary>
	/// Runs after the rewarded video. It resumes time and tweens before closing the dialogue so the
	/// close animation can play.
	/// </summary>
	public void AutoServer()
	{
		// * Time Scale
		Time.timeScale = 1f;

		// * Play All DoTweeens
		DOTween.PlayAll ();

		// * Turn Off Tutorial
		Tutorial.instance.offTutorial();

		// Call Function To Turn Off Dialogue
		clickOnCrossButtn (buyDialogue);

		// Sound Call WHen Boost Is Used
		SoundManager._instance.powerUpActiveSound (1f);

		// Call Boost Function.
		boostItem ();

		// Background 
		HighlightBG.SetActive (false);


		// Turn Dialogue Parent Off
		buyDialogue.transform.parent.gameObject.SetActive (false);
	}

	/// <summary>
	/// Callbacks to close Dialogue.
	/// </summary>
	public void clickOnCrossButtn (GameObject dialogue) {

		// The inner dialogue is hidden but its parent is left alone; AutoServer hides the parent
		// itself.
		SoundManager._instance.buttonSound (1f);
		SoundManager._instance.popDownSound (1f);
		dialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete (() => {
			dialogue.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f).OnComplete (()=>
				{
					dialogue.SetActive (false);
					dialogueInformationPart.SetActive (false);

				});
		});
	}

	/// <summary>
	/// Resumes time before animating, because the buy dialogue pauses it on open and the close
	/// tween would not run otherwise.
	/// </summary>
	public void clickOnCrossButtonOfDialogue(GameObject dialogue)
	{
		// * Time Scale
		Time.timeScale = 1f;

		// * Play All DoTweeens
		DOTween.PlayAll ();

		SoundManager._instance.buttonSound (1f);
		SoundManager._instance.popDownSound (1f);
		dialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete (() => {
			dialogue.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f).OnComplete (()=>
				{
					dialogue.SetActive (false);
					// Parent is disabled after the child so the close animation stays visible
					// until it ends.
					dialogue.transform.parent.gameObject.SetActive (false);

				});
		});
	}
	//===================================================================== Boost Function Common.

	/// <summary>
	/// Function used to make boost available.
	/// </summary>
	private void boostItem()
	{
		// * Time Scale
		Time.timeScale = 1f;

		// * Play All DoTweeens
		DOTween.PlayAll ();

		// Check Number of BoostAvailable
		if (numberOfBoostAvailable > 0) {

			// Subtract Boost Available
			ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_AUTO_SERVE_CUSTOMER(1);
			numberOfBoostAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER;
			textForNumberOfBoosts.text = numberOfBoostAvailable < 1 ? "+" : numberOfBoostAvailable.ToString ();
		}

		// Set isActive To True
		isActive = true;
		// The stored count is decremented only when boosts were available, so a free or ad-granted
		// use costs nothing. The local numberOfBoostAvailable and its counter follow the store.
		powerUp.autoServePowerUpisActive();


		// Active Item Object
		transform.GetChild (0).gameObject.SetActive (true);
		// Child 0 is the active look and child 1 is the idle look. Start expects child 1 to exist.
		transform.GetChild (1).gameObject.SetActive (false);
	}

	/// <summary>
	/// Clears the saved auto-serve flag so the boost can be started again.
	/// </summary>
	public void unBoostItem() {

		// Set isActive To False
		isActive = false;
		// * SO that we can again call auto serve again.
		PlayerPrefs.SetInt (GameConstants.autoServeCustomers, 0);
		Particles.SetActive (false);
	}

	//======================================================================= Update Functions.

	private void Update () {

	}
}
