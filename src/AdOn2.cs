/// <summary>
/// Vegetable add-on of the fish plates.
/// </summary>
public class AdOn2 : VegitableAdOn {
}
