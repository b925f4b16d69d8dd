/// <summary>
/// Sauce add-on of the pratha plates (their first add-on, once pratha and kabab are on).
/// </summary>
public class AdOn4_3 : SauceAdOn {
}
