/// <summary>
/// Stove for MandiMeat; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class MandiMeatStove : Stove {
}
