/// <summary>
/// Stove for Patty; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class PattyStove : Stove {
}
