/// <summary>
/// Stove for Poori; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class PooriStove : Stove {
}
