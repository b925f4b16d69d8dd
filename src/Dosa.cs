/// <summary>
/// Raw dosa on the counter of world 2; cooks on a DosaStove and goes to a DosaPlate.
/// Cooking, plating and the bin are CookingItem's.
/// </summary>
public class Dosa : CookingItem {
}
