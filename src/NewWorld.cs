/*
 * Hides this world entry until the saved flag for level showLevelNumber is set, and enables the
 * Animator on child 2 once level animateLevelNumber + 1 is marked 1. Entries with isPrevious skip
 * both checks.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NewWorld : MonoBehaviour {

	public int needKeys;
	public int worldNumber;
	public int gpNumber;
	public int showLevelNumber=35;
	public int animateLevelNumber=41;

	public bool isPrevious;

	private void Start ()
	{
		if (!isPrevious) {
			if (PlayerPrefs.GetInt (GameConstants.levelNumber + showLevelNumber, 0) == 0)  {
				gameObject.SetActive (false);  
			}
			if (PlayerPrefs.GetInt (GameConstants.levelNumber + (animateLevelNumber + 1), 0) == 1)
				transform.GetChild (2).GetComponent<Animator> ().enabled = true;
		}
	}


}
