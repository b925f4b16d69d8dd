using UnityEngine;

/// <summary>
/// Takes, in this order: ShawarmaBread, ShawarmaMeat, AdOn1_4, fries AdOn3_4 (from a FriesPlate).
/// </summary>
public class ShawarmaPlate : MeatPlate {

	public bool isBreadPlaced { get { return isMainItemPlaced; } }

	protected override bool isMeat (GameObject item)
	{
		return item.GetComponent<ShawarmaMeat> () != null;
	}
}
