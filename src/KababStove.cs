/// <summary>
/// Stove for Kabab; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class KababStove : Stove {
}
