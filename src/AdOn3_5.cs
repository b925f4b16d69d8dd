/// <summary>
/// Vegetable add-on of the skewer plates (their last add-on, after AdOn1_5).
/// </summary>
public class AdOn3_5 : VegitableAdOn {
}
