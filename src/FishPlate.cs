using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Takes, in this order: fish, hot dog bun (V-P), AdOn2, AdOn4 (ServingPlate's rules).
/// </summary>
public class FishPlate : ServingPlate {
	public Sprite longPlateImage;

	/// <summary> The hot dog needs the long plate. </summary>
	public void changeImageToLongPlate ()
	{
		GetComponent<Image> ().sprite = longPlateImage;
	}
}
