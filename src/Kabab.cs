/// <summary>
/// Raw kabab of world 3; cooks on a KababStove and joins the pratha on a PrathaPlate.
/// Cooking, plating and the bin are CookingItem's.
/// </summary>
public class Kabab : CookingItem {
}
