/*
 * Relays calls to the Sauce components in the Inspector-set sauces array (instant cooking,
 * upgrades, enabling and disabling touch) and forwards a clicked sauce to the GameManager. The two
 * auto-serve methods act only on sauces that carry the matching add-on component.
 */
using UnityEngine;
using UnityEngine.UI;

public class SauceManager : MonoBehaviour {
	[Header ("Managers")]
	public GameManager gameManager;

	[Header ("Scripts")]
	public Sauce[] sauces;

	// Start is called before the first frame update
	void Start () {

	}

	public void instantCookPowerUp () {
		for (int i=0; i<sauces.Length; i++) {
			sauces [i].activeInstantCooking ();
		}
	}

	public void clickOnSauce (GameObject sauce) {
		gameManager.clickeOnSauce (sauce);
	}
	public void upgradSauce () {
		for (int i = 0; i < sauces.Length; i++) {
			sauces [i].upgradeItem ();
		}
	}

	public void adAdOn3InPlateAuto () {
		for (int i = 0; i < sauces.Length; i++) {
			// A sauce carrying both AdOn3 and AdOn4 would auto-serve from either method.
			if (sauces [i].GetComponent<AdOn3> () != null) {
				sauces [i].autoServe ();
			}
		}
	}
	public void adAdOn4InPlateAuto () {
		for (int i = 0; i < sauces.Length; i++) {
			if (sauces [i].GetComponent<AdOn4> () != null) {
				sauces [i].autoServe ();
			}
		}
	}

	public void disableTouch () {
		for (int i=0; i<sauces.Length; i++) {
			sauces [i].disableTouch ();
		}
	}

	public void enableTouch () {
		for (int i=0; i<sauces.Length; i++) {
			sauces [i].enableTouch ();
		}
	}

}
