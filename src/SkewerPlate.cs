using UnityEngine;

/// <summary>
/// Takes SkewerNoodles and SkewerMeat (either first), then AdOn1_5, then AdOn3_5.
/// </summary>
public class SkewerPlate : MeatPlate {

	protected override bool isMeat (GameObject item)
	{
		return item.GetComponent<SkewerMeat> () != null;
	}
}
