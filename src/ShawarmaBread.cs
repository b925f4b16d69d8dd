/// <summary>
/// Raw shawarma bread (world 4): cooks on its own stoves and goes to its own plates (StoveManager, PlateManager route on
/// this type); everything else is CookingItem.
/// </summary>
public class ShawarmaBread : CookingItem {
}
