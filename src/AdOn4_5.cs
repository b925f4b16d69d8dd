/// <summary>
/// Sauce add-on of the tempora plates (their last add-on, after the brokely).
/// </summary>
public class AdOn4_5 : SauceAdOn {
}
