using UnityEngine;

public class CheckForFries : MonoBehaviour {
    public GameObject smok;
	// Use this for initialization
	void Start () {
		// The smoke object shows only from level 125 upward.
		if (ItemsEconomy.instance.levelNumber >= 125) {
            smok.SetActive (true);
        } else {
            smok.SetActive (false);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
