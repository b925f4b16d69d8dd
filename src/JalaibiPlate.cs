/// <summary>
/// Takes, in this order: jalaibi (handed on by a SheeraPlate), AdOn1_3, AdOn3_3.
/// </summary>
public class JalaibiPlate : ServingPlate {

	/// <summary> The last sweet goes on after the first one. </summary>
	public bool canAd_AdOnOf3 ()
	{
		return canAd_AdOnOf1 ();
	}
}
