/// <summary>
/// Raw pratha of world 3; cooks on a PrathaStove and heads a PrathaPlate.
/// Cooking, plating and the bin are CookingItem's.
/// </summary>
public class Pratha : CookingItem {
}
