/// <summary>
/// Vegetable add-on of the patty plates.
/// </summary>
public class AdOn1 : VegitableAdOn {
}
