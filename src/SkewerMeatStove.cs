/// <summary>
/// Stove for SkewerMeat; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class SkewerMeatStove : Stove {
}
