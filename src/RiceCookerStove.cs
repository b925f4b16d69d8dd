using UnityEngine;

/// <summary>
/// Rice cooker for MandiRice; StoveManager tips its cover open while the rice goes in. Cooking and
/// burning are Stove's.
/// </summary>
public class RiceCookerStove : Stove {
	public GameObject cover;
}
