/// <summary>
/// Stove for Fish; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class FishStove : Stove {
}
