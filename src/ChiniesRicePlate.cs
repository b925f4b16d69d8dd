/// <summary>
/// Takes, in this order: rice, AdOn2_1, AdOn4_1 (ServingPlate's rules).
/// </summary>
public class ChiniesRicePlate : ServingPlate {
}
