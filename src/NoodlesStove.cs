/// <summary>
/// Stove for SkewerNoodles; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class NoodlesStove : Stove {
}
