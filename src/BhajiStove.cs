/// <summary>
/// Stove for Bhaji; StoveManager routes that item here. Cooking and burning are Stove's.
/// </summary>
public class BhajiStove : Stove {
}
