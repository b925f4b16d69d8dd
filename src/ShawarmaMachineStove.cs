/// <summary>
/// Stove for ShawarmaMeat; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class ShawarmaMachineStove : Stove {
}
