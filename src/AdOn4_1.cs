/// <summary>
/// Vegetable add-on of the chinese rice (its last add-on) plates.
/// </summary>
public class AdOn4_1 : VegitableAdOn {
}
