/// <summary>
/// Takes, in this order: dosa, AdOn1_2, AdOn3_2 (ServingPlate's rules).
/// </summary>
public class DosaPlate : ServingPlate {
}
