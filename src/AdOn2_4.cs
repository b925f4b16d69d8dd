/// <summary>
/// Vegetable add-on (salad) of the mandi plates, once rice and meat are in.
/// </summary>
public class AdOn2_4 : VegitableAdOn {
}
