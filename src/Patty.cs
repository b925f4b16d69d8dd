/// <summary>
/// Raw Patty: cooks on its own stoves and goes to its own plates (StoveManager, PlateManager route on
/// this type); everything else is CookingItem.
/// </summary>
public class Patty : CookingItem {
}
