/// <summary>
/// Sauce add-on of the mandi plates (their last add-on, after the salad).
/// </summary>
public class AdOn4_4 : SauceAdOn {
}
