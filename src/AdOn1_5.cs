/// <summary>
/// Sauce add-on of the skewer plates (their first add-on, once the meat is in).
/// </summary>
public class AdOn1_5 : SauceAdOn {
}
