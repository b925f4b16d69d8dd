/// <summary>
/// Makes hummus (world 4) for the fries holders; its price and time are the scene's.
/// </summary>
public class HummusMaking : HolderDishMaker {
}
