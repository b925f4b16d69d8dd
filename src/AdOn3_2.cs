/// <summary>
/// Sauce add-on of the dosa plates (their last add-on, after AdOn1_2).
/// </summary>
public class AdOn3_2 : SauceAdOn {
}
