// The kitchens of worlds 2 and 3: world 2's table in "GamePlay" (dosa; poori with bhaji and onion)
// and "GamePlay Little Inida" (world 3: pratha with kabab; jalaibi, which soaks on a sheera plate
// before its own plate; sweets). Names the player types: the raw items by dish (Dosa, Poori, Bhaji,
// Pratha, Kabab, Jalaibi), stoves and plates numbered (DosaStove1, PooriPlate2, SheeraPlate1, ...),
// a cooked item by its stove (DosaStove1/Dosa), add-ons by what they are (Masala, Chutney, Pickle,
// Onion, Raita, Salad, Rabri, Pistachio) and OnionPlate, where the onion waits for a poori plate.
using UnityEngine;

public static class KitchenIndia
{
    public static void BuildLittleIndia() { GamePlayScene.Build(World3); }

    /// <summary>World 2 (in "GamePlay"): dosa, then poori with bhaji and onion.</summary>
    public static void World2(GamePlayScene s)
    {
        Transform t = s.Table(2);
        Dosa dosa = s.Raw<Dosa>("Dosa", t, 12);
        s.stoves.dosaStoves = s.Many(2, i => s.Stove<DosaStove>("DosaStove" + i, t));
        s.plates.dosaPlates = s.Many(2, i => s.Plate<DosaPlate>("DosaPlate" + i, t));
        Vegitables masala = s.Veg<AdOn1_2>("Masala", t, "AdOn1_2", 3);
        Sauce chutney = s.Sauce<AdOn3_2>("Chutney", t, "AdOn3_2", 3);

        s.Raw<Poori>("Poori", t, 6);
        s.Raw<Bhaji>("Bhaji", t, 6);
        s.stoves.pooriStoves = s.Many(2, i => s.Stove<PooriStove>("PooriStove" + i, t));
        s.stoves.bhajiStoves = s.Many(2, i => s.Stove<BhajiStove>("BhajiStove" + i, t));
        s.plates.pooriPlates = s.Many(2, i => s.Plate<PooriPlate>("PooriPlate" + i, t));
        s.Sauce<AdOn2_2>("Pickle", t, "AdOn2_2", 2);
        s.Veg<AdOn4_2>("Onion", t, "AdOn4_2", 2);
        s.plates.onionPlates = new[] { s.Plate<OnionPlate>("OnionPlate", t) };

        Holders(s, s.plates.onionPlates, new Sweets[0]);
        // Tutorial level 41: the hand shows the dosa and the masala, then the chutney.
        s.Step("Dosa+AdOn1_2", dosa.gameObject);
        s.Step("Dosa+AdOn1_2", masala.gameObject);
        s.Step("Dosa+AdOn1_2+AdOn3_2", chutney.gameObject);
    }

    /// <summary>World 3: pratha with kabab, and jalaibi from the sheera to its plate with sweets.</summary>
    static void World3(GamePlayScene s)
    {
        Transform t = s.Table(3);
        Pratha pratha = s.Raw<Pratha>("Pratha", t, 6);
        Kabab kabab = s.Raw<Kabab>("Kabab", t, 8);
        s.stoves.prathaStoves = s.Many(2, i => s.Stove<PrathaStove>("PrathaStove" + i, t));
        s.stoves.kababStoves = s.Many(2, i => s.Stove<KababStove>("KababStove" + i, t));
        s.plates.prathaPlates = s.Many(2, i => s.Plate<PrathaPlate>("PrathaPlate" + i, t));
        Sauce raita = s.Sauce<AdOn4_3>("Raita", t, "AdOn4_3", 3);
        s.Veg<AdOn2_3>("Salad", t, "AdOn2_3", 2);

        s.Raw<Jalaibi>("Jalaibi", t, 8);
        s.stoves.jalaibiStoves = s.Many(2, i => s.Stove<JalaibiStove>("JalaibiStove" + i, t));
        s.plates.sheeraPlates = s.Many(2, i => s.Plate<SheeraPlate>("SheeraPlate" + i, t));
        s.plates.jalaibiPlates = s.Many(2, i => s.Plate<JalaibiPlate>("JalaibiPlate" + i, t));
        Sweets[] sweets = { Sweet<AdOn1_3>(s, "Rabri", t, 3), Sweet<AdOn3_3>(s, "Pistachio", t, 2) };

        Holders(s, s.plates.sheeraPlates, sweets);
        // Tutorial level 81: the hand shows the pratha and the kabab, then the raita.
        s.Step("Pratha+Kabab", pratha.gameObject);
        s.Step("Pratha+Kabab", kabab.gameObject);
        s.Step("Pratha+Kabab+AdOn4_3", raita.gameObject);
    }

    static T Sweet<T>(GamePlayScene s, string name, Transform t, int price) where T : Sweets
    {
        T sweet = s.Item<T>(name, t);
        sweet.nameOfItem = typeof(T).Name;
        sweet.priceOfItem = price;
        sweet.isClickable = true;
        return sweet;
    }

    /// <summary>The holder manager (onion or sheera plates) and the sweet manager GameManager calls.</summary>
    static void Holders(GamePlayScene s, IndianDishHolder[] holders, Sweets[] sweets)
    {
        s.gm.indianDishesHolderManager = s.Add<IndianDishesHolderManager>("IndianDishesHolderManager", s.kitchen);
        s.gm.indianDishesHolderManager.holders = holders;
        s.gm.sweetManager = s.Add<SweetManager>("SweetManager", s.kitchen);
        s.gm.sweetManager.gameManager = s.gm;
        s.gm.sweetManager.sweets = sweets;
        foreach (Sweets sweet in sweets)
            sweet.sweetManager = s.gm.sweetManager;
    }
}
