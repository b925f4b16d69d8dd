/// <summary>
/// Vegetable add-on (fries): goes to a free FriesPlate, which hands it on to a shawarma plate.
/// </summary>
public class AdOn3_4 : VegitableAdOn {
}
