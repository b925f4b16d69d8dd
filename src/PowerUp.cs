/*
 * Restores the four boosts saved in PlayerPrefs. For each active boost it tells GameManager, shows
 * its icon and moves the icon to the next free slot. resetPowerUps clears the saved flags and the
 * slot use.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class PowerUp : MonoBehaviour {

	[Header("Manager")]
	public GameManager gameManager;

	[Header ("Positions")]
	public Transform[] positions;
	public AutoServeCustomerBoost autoServe;

	[Header ("List of Power Ups")]
	public bool[] positionStatus;
	public bool isDoubleCoins;
	public bool isInstantCooking;
	public bool isHappyCustomers;
	public bool isBurntSave;




	[Header("GameObject")]
	public GameObject informationDialogue;
	public GameObject boostDialogue;


	[Header("UI Elements")]
	public Image[] powerUpImages;


	public void activeAnyPowerUpAvailable ()
	{
		// Icon indices are 0 happy customers, 1 burn save, 2 instant cooking and 3 double coins.
		if (PlayerPrefs.GetInt (GameConstants.autoOfCustomer, 0) == 1) {
			isHappyCustomers = true;
			activePowerUp (0);
		} else {
			isHappyCustomers = false;
		}

		if (PlayerPrefs.GetInt (GameConstants.autoOfStoves, 0) == 1) {
			Debug.Log (" Yes Come here no burn");
			isBurntSave = true;
			activePowerUp (1);
		} else {
			isBurntSave = false;
		}

		if (PlayerPrefs.GetInt (GameConstants.instantOfStoves, 0) == 1) {
			isInstantCooking = true;
			activePowerUp (2);
		} else {
			isInstantCooking = false;
		}

		if (PlayerPrefs.GetInt (GameConstants.doubleCoins, 0) == 1) {
			isDoubleCoins = true;
			activePowerUp (3);
		} else {
			isDoubleCoins = false;
		}

	}

	/// <summary>
	/// Takes the first free slot. If burn save and double coins are both on, burn save gets slot 0
	/// and double coins slot 1. When every slot is taken, position stays 0.
	/// </summary>
	private void activePowerUp (int powerUpNumber)
	{
		int position = 0;

		for (int i = 0; i < positionStatus.Length; i++) {
			if (!positionStatus [i]) {
				positionStatus [i] = true;
				position = i;
				break;
			}
		}
		gameManager.activePowerUp (powerUpNumber);
		powerUpImages [powerUpNumber].gameObject.SetActive (true);
		SoundManager._instance.powerUpActiveSound (1);
		powerUpImages [powerUpNumber].transform.DOMove (positions [position].position, 1);
	}

	public void resetPowerUps()
	{
		resetPositions ();
		// With these flags at 0, the next activeAnyPowerUpAvailable leaves every boost off.
		PlayerPrefs.SetInt (GameConstants.autoOfCustomer, 0);
		PlayerPrefs.SetInt (GameConstants.autoOfStoves, 0);
		PlayerPrefs.SetInt (GameConstants.instantOfStoves, 0);
		PlayerPrefs.SetInt (GameConstants.doubleCoins, 0);
	}

	public void resetPositions()
	{
		for (int i = 0; i < positionStatus.Length; i++)
			positionStatus [i] = false;

	}

	public void clickOnAutoServePowerUp()
	{
		autoServe.Particles.SetActive (true);
	}
	public void diableAutoServe()
	{
		autoServe.unBoostItem();
		autoServe.Particles.SetActive (false);
	}


	public void autoServePowerUpisActive()
	{
		gameManager.autoServePowerUpisActive ();
	}
}
