/// <summary>
/// Vegetable add-on of the shashlik plates.
/// </summary>
public class AdOn1_1 : VegitableAdOn {
}
