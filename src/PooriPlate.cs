using UnityEngine;

/// <summary>
/// Takes poori and bhaji (either first), then AdOn2_2, then the onion (AdOn4_2) handed on by an
/// OnionPlate through PlateManager.clickedOnOnion; the id reads Poori+Bhaji+AdOn2_2+AdOn4_2.
/// </summary>
public class PooriPlate : PairPlate {

	public bool isBhajiPlaced {
		get { return isSecondItemPlaced; }
	}

	public void placeBhaji (GameObject bhaji)
	{
		placeSecondItem (bhaji);
	}
}
