/// <summary>
/// Raw bhaji of world 2; cooks on a BhajiStove and joins the poori on a PooriPlate.
/// Cooking, plating and the bin are CookingItem's.
/// </summary>
public class Bhaji : CookingItem {
}
