/// <summary>
/// Stove for ShawarmaBread; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class ShawarmaStove : Stove {
}
