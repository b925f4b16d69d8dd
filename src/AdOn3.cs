/// <summary>
/// Sauce add-on of the patty plates.
/// </summary>
public class AdOn3 : SauceAdOn {
}
