/*
 * Plays the level-button appear sound and sets this object's Animator customer state back to
 * normal.
 */
using UnityEngine;
using DG.Tweening;

public class MISCL : MonoBehaviour {

	#region Sound

	public void ButtonPopSound()
	{
		SoundManager._instance.levelButtonAppearSound (1);
	}
	public void changeConditionOfCustomerToNormal()
	{
		GetComponent<Animator> ().SetInteger (GameConstants.customerState, GameConstants.normalAnimCustomer);
	}


	#endregion

}
