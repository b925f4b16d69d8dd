/// <summary>
/// Sauce add-on of the poori plates (their first add-on, once poori and bhaji are on).
/// </summary>
public class AdOn2_2 : SauceAdOn {
}
