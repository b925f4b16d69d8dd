/// <summary>
/// Stove for ChiniesRice; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class Chinies_Rice_Stove : Stove {
}
