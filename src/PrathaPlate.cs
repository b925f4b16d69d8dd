using UnityEngine;

/// <summary>
/// Takes pratha and kabab (either first), then AdOn4_3, then AdOn2_3; the id reads
/// Pratha+Kabab+AdOn4_3+AdOn2_3.
/// </summary>
public class PrathaPlate : PairPlate {

	public bool isKababPlaced {
		get { return isSecondItemPlaced; }
	}

	public void placeKabab (GameObject kabab)
	{
		placeSecondItem (kabab);
	}

	/// <summary> The last add-on goes on after AdOn4_3. </summary>
	public bool canAd_AdOnOf3 ()
	{
		return canAd_AdOnOf2 ();
	}
}
