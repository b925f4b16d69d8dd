/// <summary>
/// Sauce add-on of the fish plates.
/// </summary>
public class AdOn4 : SauceAdOn {
}
