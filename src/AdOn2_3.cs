/// <summary>
/// Vegetable add-on of the pratha plates (their last add-on, after AdOn4_3).
/// </summary>
public class AdOn2_3 : VegitableAdOn {
}
