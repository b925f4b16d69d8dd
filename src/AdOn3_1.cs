/// <summary>
/// Sauce add-on of the shashlik plates.
/// </summary>
public class AdOn3_1 : SauceAdOn {
}
