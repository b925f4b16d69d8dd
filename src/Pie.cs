/// <summary>
/// The pie, baked by the PieMaker and served from a PieHolder as Dessert serves.
/// </summary>
public class Pie : Dessert {
}
