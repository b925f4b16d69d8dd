/// <summary>
/// A sauce add-on (AdOn3, AdOn4, AdOn2_1, AdOn3_1, ...): tapped, a copy goes through SauceManager
/// to PlateManager.adAdOn3, which routes on the AdOn type.
/// </summary>
public class SauceAdOn : Sauce
{
	public override void clickOnItem ()
	{
		if (isClickable) {
			autoServe ();
		}
	}
}
