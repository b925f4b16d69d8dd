/// <summary>
/// Stove for Pratha; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class PrathaStove : Stove {
}
