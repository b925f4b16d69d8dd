/// <summary>
/// Sauce add-on of the chinese rice (its first add-on) plates.
/// </summary>
public class AdOn2_1 : SauceAdOn {
}
