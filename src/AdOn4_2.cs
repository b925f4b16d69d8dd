/// <summary>
/// Onion of world 2: PlateManager.adAdOn puts it on an OnionPlate, which hands it on to a poori
/// plate as that plate's last add-on.
/// </summary>
public class AdOn4_2 : VegitableAdOn {
}
