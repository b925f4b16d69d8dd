/// <summary>
/// Takes, in this order: shashlik, AdOn1_1, AdOn3_1 (ServingPlate's rules).
/// </summary>
public class ShashlikPlate : ServingPlate {
}
