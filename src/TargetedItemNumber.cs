/// <summary>
/// The kind of a level's main target (GameManager.currentTask): coins earned, dishes served or
/// likes of customers who left happy.
/// </summary>
public enum TargetedItemNumber
{
    Coins = 0,
    Dishes = 1,
    ThumbsUp = 2,
}
