/// <summary>
/// Takes, in this order: patty, bun (V-T), AdOn1, AdOn3 (ServingPlate's rules).
/// </summary>
public class PattyPlate : ServingPlate {
}
