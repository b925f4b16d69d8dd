/// <summary>
/// Raw poori on the counter of world 2; cooks on a PooriStove and heads a PooriPlate.
/// Cooking, plating and the bin are CookingItem's.
/// </summary>
public class Poori : CookingItem {
}
