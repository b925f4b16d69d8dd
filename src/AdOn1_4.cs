/// <summary>
/// Sauce add-on of the shawarma plates (its first add-on, once the meat is in).
/// </summary>
public class AdOn1_4 : SauceAdOn {
}
