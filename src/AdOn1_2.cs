/// <summary>
/// Vegetable add-on of the dosa plates (their first add-on).
/// </summary>
public class AdOn1_2 : VegitableAdOn {
}
