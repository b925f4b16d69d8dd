/// <summary>
/// A vegetable add-on (AdOn1, AdOn2, AdOn1_1, AdOn4_1, ...): tapped, a copy goes through
/// VegitableManager to PlateManager.adAdOn, which routes on the AdOn type.
/// </summary>
public class VegitableAdOn : Vegitables
{
    public override void clickOnItem()
    {
        if (isClickable)
        {
            autoServe();
        }
    }
}
