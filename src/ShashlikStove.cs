/// <summary>
/// Stove for Shashlik; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class ShashlikStove : Stove {
}
