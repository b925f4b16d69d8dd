/// <summary>
/// Stove for Jalaibi; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class JalaibiStove : Stove {
}
