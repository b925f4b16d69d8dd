/// <summary>
/// Stove for Dosa; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class DosaStove : Stove {
}
