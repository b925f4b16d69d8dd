// The kitchens of worlds 4 and 5: "GamePlay Dubai" (shawarma, mandi, fries, hummus) and
// "GamePlay ThaiLand" (tempora, skewer, sweet strawberry), each the shared gameplay scene with
// its table. Names the player types: the raw items by dish (ShawarmaBread, MandiMeat, TemporaRice,
// ...), stoves and plates numbered (ShawarmaStove1, RiceCooker2, TemporaPlate3, ...), add-ons by
// what they are (GarlicSauce, Salad, Fries, ...), the makers (HummusMaker, StrawberryMaker) and the
// places their dishes wait on (HummusHolder1/Hummus, StrawberryHolder2/SweetStrawberry).
using System;
using UnityEngine;

public static class KitchenArab
{
    public static void BuildDubai() { GamePlayScene.Build(World4); }

    public static void BuildThaiLand() { GamePlayScene.Build(World5); }

    static void World4(GamePlayScene s)
    {
        Transform t = s.Table(4);
        ShawarmaBread bread = s.Raw<ShawarmaBread>("ShawarmaBread", t, 4);
        ShawarmaMeat meat = s.Raw<ShawarmaMeat>("ShawarmaMeat", t, 6);
        s.stoves.shawarmaStoves = s.Many(2, i => s.Stove<ShawarmaStove>("ShawarmaStove" + i, t));
        s.stoves.shawarmaMachineStoves = s.Many(2, i => s.Stove<ShawarmaMachineStove>("ShawarmaMachine" + i, t));
        s.plates.shawarmaPlates = s.Many(2, i => s.Plate<ShawarmaPlate>("ShawarmaPlate" + i, t));
        Sauce garlic = s.Sauce<AdOn1_4>("GarlicSauce", t, "AdOn1_4", 2);
        Vegitables fries = s.Veg<AdOn3_4>("Fries", t, "AdOn3_4", 3);
        fries.gameObject.AddComponent<CheckForFries>().smok = Kit.Go("Smoke", fries.transform, false);
        s.plates.friesPlates = s.Many(2, i => s.Plate<FriesPlate>("FriesPlate" + i, t));

        s.Raw<MandiRice>("MandiRice", t, 5);
        s.Raw<MandiMeat>("MandiMeat", t, 7);
        s.stoves.riceCookerStove = s.Many(2, i => s.Stove<RiceCookerStove>("RiceCooker" + i, t));
        s.stoves.mandiMeatStove = s.Many(2, i => s.Stove<MandiMeatStove>("MandiMeatStove" + i, t));
        s.plates.mandiPlates = s.Many(2, i => s.Plate<MandiPlate>("MandiPlate" + i, t));
        s.Veg<AdOn2_4>("Salad", t, "AdOn2_4", 2);
        s.Sauce<AdOn4_4>("Yogurt", t, "AdOn4_4", 2);

        s.gm.hummuseMaker = Maker<HummusMaking>(s, t, "HummusMaker", "Hummus", 6, "HummusHolder", 2);
        Holders(s, s.plates.friesPlates);
        // Tutorial level 121: the hand shows bread and meat, then the sauce and the fries.
        s.Step("ShawarmaBread+ShawarmaMeat", bread.gameObject);
        s.Step("ShawarmaBread+ShawarmaMeat", meat.gameObject);
        s.Step("ShawarmaBread+ShawarmaMeat+AdOn1_4", garlic.gameObject);
        s.Step("ShawarmaBread+ShawarmaMeat+AdOn1_4+AdOn3_4", fries.gameObject);
    }

    static void World5(GamePlayScene s)
    {
        Transform t = s.Table(5);
        // Tempora prices come from ItemsEconomy (the upgrades raise them); stove and plate n of
        // three is there once tier n-1 of its upgrade is bought.
        TemporaRice rice = s.Raw<TemporaRice>("TemporaRice", t, 0);
        TemporaMeat meat = s.Raw<TemporaMeat>("TemporaMeat", t, 0);
        s.stoves.temporaRiceCookerStove = s.Many(3, i => Numbered(s.Stove<TemporaRiceCookerStove>("TemporaRiceCooker" + i, t), i));
        s.stoves.temporaMeatStove = s.Many(3, i => Numbered(s.Stove<TemporaMeatStove>("TemporaMeatStove" + i, t), i));
        s.plates.temporaPlates = s.Many(3, i => { TemporaPlate p = s.Plate<TemporaPlate>("TemporaPlate" + i, t); p.unlockedNumber = i; return p; });
        Vegitables broccoli = s.Veg<AdOn2_5>("Broccoli", t, "AdOn2_5", 0);
        Sauce chili = s.Sauce<AdOn4_5>("ChiliSauce", t, "AdOn4_5", 2);

        s.Raw<SkewerNoodles>("SkewerNoodles", t, 5);
        s.Raw<SkewerMeat>("SkewerMeat", t, 7);
        s.stoves.skewerNoodlesStoves = s.Many(2, i => s.Stove<NoodlesStove>("NoodlesStove" + i, t));
        s.stoves.skewerMeatStoves = s.Many(2, i => s.Stove<SkewerMeatStove>("SkewerMeatStove" + i, t));
        s.plates.skewerPlates = s.Many(2, i => s.Plate<SkewerPlate>("SkewerPlate" + i, t));
        s.Sauce<AdOn1_5>("PeanutSauce", t, "AdOn1_5", 2);
        s.Veg<AdOn3_5>("Sesame", t, "AdOn3_5", 2);

        s.gm.sweetStrawberryMaker = Maker<SweetStrawberryMaking>(s, t, "StrawberryMaker", "SweetStrawberry", 0, "StrawberryHolder", 3);
        Holders(s, new FriesPlate[0]);
        // Tutorial level 161: rice and meat, then the brokely and the sauce.
        s.Step("TemporaRice+TemporaMeat", rice.gameObject);
        s.Step("TemporaRice+TemporaMeat", meat.gameObject);
        s.Step("TemporaRice+TemporaMeat+AdOn2_5", broccoli.gameObject);
        s.Step("TemporaRice+TemporaMeat+AdOn2_5+AdOn4_5", chili.gameObject);
    }

    static T Numbered<T>(T stove, int number) where T : Stove
    {
        stove.unlockedNumber = number;
        return stove;
    }

    /// <summary>The holder managers that GameManager calls in worlds 4 and 5 (the fries plates, no sweets).</summary>
    static void Holders(GamePlayScene s, FriesPlate[] friesPlates)
    {
        s.gm.indianDishesHolderManager = s.Add<IndianDishesHolderManager>("IndianDishesHolderManager", s.kitchen);
        s.gm.indianDishesHolderManager.holders = friesPlates;
        s.gm.sweetManager = s.Add<SweetManager>("SweetManager", s.kitchen);
        s.gm.sweetManager.gameManager = s.gm;
        s.gm.sweetManager.sweets = new Sweets[0];
    }

    /// <summary>A maker, its dish (the hidden template) and the places its dishes wait on.</summary>
    static T Maker<T>(GamePlayScene s, Transform t, string name, string dish, int price, string holder, int holders) where T : HolderDishMaker
    {
        T maker = s.Item<T>(name, t);
        maker.gameManager = s.gm;
        maker.nameOfItem = dish;
        maker.priceOfItem = price;
        maker.isClickable = true;
        maker.dishTemplate = s.Item<Dessert>(dish, t);
        maker.dishTemplate.isClickable = true;
        maker.dishTemplate.gameObject.SetActive(false);
        FriesHolderManager manager = maker.friesHolderManager = s.Add<FriesHolderManager>("FriesHolderManager", s.kitchen);
        manager.gameManager = s.gm;
        manager.friesHolders = s.Many(holders, i =>
        {
            FriesHolder h = s.Add<FriesHolder>(holder + i, t);
            h.dessertHolderManager = s.desserts;
            h.byDefaultUnlock = true;
            return h;
        });
        return maker;
    }
}
