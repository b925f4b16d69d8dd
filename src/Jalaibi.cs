/// <summary>
/// Raw jalaibi of world 3; fries on a JalaibiStove, soaks on a SheeraPlate, then goes to a JalaibiPlate.
/// Cooking, plating and the bin are CookingItem's.
/// </summary>
public class Jalaibi : CookingItem {
}
