// The gameplay scene: GameManager and every manager it calls, the HUD, the dialogs, the customers,
// the power-ups and the kitchen tables (one root per world, GameManager.gplays[world]).
//
// Entry for every gameplay scene: GamePlayScene.Build(tables). Build makes the shared part, then
// calls tables(scene), which builds the tables of its worlds with the helpers below:
//   Transform t = s.Table(world);                       // root of that world's table (gplays[world])
//   s.Raw<T>(name, t, price), s.Stove<T>(name, t), s.Plate<T>(name, t), s.Veg<T>(name, t, ingredient, price),
//   s.Sauce<T>(...), s.Bun<T>(name, t), s.Item<T>(name, t) (any other tappable: Image + component);
//   s.Many(n, i => ...) for repeated objects; then set the manager arrays it uses
//   (s.stoves.dosaStoves = ..., s.plates.dosaPlates = ..., s.gm.indianDishesHolderManager = ...),
//   s.unlockItems (GameManager.unlockItemsbyLevel, in the level data's order), s.Step(id, object)
//   for tutorial steps (the object also becomes one of GameManager.objectsForTutorial).
// Raw items, vegetables, sauces, buns and glasses made with the helpers join their managers'
// arrays by themselves. After tables, Build fills every unset engine field with a placeholder.
// "GamePlay" (worlds 0..2) is BuildGamePlay: the tables of worlds 0 and 1 here, world 2 from
// KitchenIndia.World2(s) (example/KitchenIndia.cs); Dubai and ThaiLand call Build from
// example/KitchenArab.cs. Object names are what the player types: Patty, PattyStove1, PattyPlate1,
// Bun, Lettuce, Juicer, Glass1, CakeMaker, CakeHolder1/Cake, Customer1, Pause, ...
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builder for one gameplay scene. BuildShared stores the managers here so the table helpers can
/// wire each new item to them. The builder also collects tables, tutorial steps and every component
/// it creates until Finish hands them to GameManager and the managers.
/// </summary>
public class GamePlayScene
{
    public GameManager gm;
    public StoveManager stoves;
    public PlateManager plates;
    public CookingItemManager cooking;
    public VegitableManager vegitables;
    public SauceManager sauces;
    public BunManager buns;
    public GlassHolderManager glasses;
    public DessertHolderManager desserts;
    public Transform kitchen;
    /// <summary>
    /// World builders fill this in unlock order. Finish copies it into
    /// GameManager.unlockItemsbyLevel, replacing the empty array BuildShared put there.
    /// </summary>
    public List<GameObject> unlockItems = new List<GameObject>();
    /// <summary>
    /// Order is kept. Finish passes every step, repeats included, to the tutorial, while
    /// objectsForTutorial gets each pointed-at object once.
    /// </summary>
    public List<TutorialStep> steps = new List<TutorialStep>();
    /// <summary>
    /// Keyed by world number, not by creation order. Calling Table twice for one world replaces the
    /// entry, so the first table stays in the scene but never reaches gplays.
    /// </summary>
    readonly Dictionary<int, GameObject> tables = new Dictionary<int, GameObject>();
    /// <summary>
    /// Holds every component made through Add, Item or Toggle. Finish builds the manager arrays
    /// from it by type and runs Kit.Fill on each entry. Objects made straight through Kit.Add, such
    /// as the backgrounds, the angry and trash icons and the hand, are not in it.
    /// </summary>
    readonly List<Component> made = new List<Component>();
    /// <summary>
    /// Set at the end of BuildShared and read by Finish, so Build must call them in that order.
    /// </summary>
    Tutorial tutorial;

    public static void BuildGamePlay()
    {
        // World order decides the glasses array: worlds 0 and 1 each append two glasses, so
        // entries 0 and 1 sit on world 0's table and entries 2 and 3 on world 1's.
        Build(s => { World0(s); World1(s); KitchenIndia.World2(s); });
    }

    public static void Build(Action<GamePlayScene> buildTables)
    {
        GamePlayScene s = new GamePlayScene();
        // Must come first: every table helper reads the manager fields and kitchen that this sets.
        s.BuildShared();
        buildTables(s);
        // Must come last: it snapshots made, unlockItems and steps, so anything added afterwards
        // never reaches the managers or the tutorial.
        s.Finish();
    }

    // ---------------------------------------------------------------- helpers for the tables
    public T Add<T>(string name, Transform parent, bool active = true) where T : Component
    {
        // Use this instead of Kit.Add for any component Finish should see. Only entries of made
        // are picked up by Made<T> and filled.
        T c = Kit.Add<T>(name, parent, active);
        made.Add(c);
        return c;
    }

    /// <summary>A tappable object: an Image and the component.</summary>
    public T Item<T>(string name, Transform parent) where T : Component
    {
        GameObject go = Kit.Go(name, parent);
        go.AddComponent<Image>();
        T c = go.AddComponent<T>();
        made.Add(c);
        return c;
    }

    public T[] Many<T>(int count, Func<int, T> make)
    {
        // Indices start at 1, so names come out as Stove1, Stove2. For example, Many(2, make)
        // calls make(1), then make(2), and returns them in that order; a count of 0 gives an empty
        // array.
        return Enumerable.Range(1, count).Select(make).ToArray();
    }

    public Transform Table(int world)
    {
        GameObject table = Kit.Go("Table" + world, kitchen, false);
        // Indexer assignment, so a repeated world number overwrites instead of throwing.
        tables[world] = table;
        return table.transform;
    }

    public void Step(string id, GameObject pointAt)
    {
        // Steps that share an id belong to one order, and their sequence is kept. For example,
        // World0 adds two "Patty+V-T" steps, the patty and then the bun, before the lettuce step.
        steps.Add(new TutorialStep { id = id, pointAt = pointAt });
    }

    public T Raw<T>(string name, Transform table, int price) where T : CookingItem
    {
        T item = Item<T>(name, table);
        item.cookingItemManager = cooking;
        // The object name doubles as the item id, so "Patty" is both what the player taps and what
        // order ids such as "Patty+V-T" contain.
        item.nameOfItem = name;
        item.priceOfItem = price;
        item.isClickable = true;
        return item;
    }

    public T Stove<T>(string name, Transform table, float cookingTime = 5f, float burningTime = 6f) where T : Stove
    {
        T stove = Add<T>(name, table);
        // Each new stove moves to index 0, so stoves end up in reverse creation order. PattyStove1
        // goes to 0, then PattyStove2 goes to 0 and pushes it to 1, and both sit ahead of the
        // patty made earlier.
        stove.transform.SetSiblingIndex(0);     // under the raw items: "tap Patty" hits the counter's patty
        stove.stoveManager = stoves;
        stove.cookingTime = cookingTime;
        stove.burningTime = burningTime;
        return stove;
    }

    public T Plate<T>(string name, Transform table) where T : Plate
    {
        T plate = Item<T>(name, table);
        plate.plateManager = plates;
        plate.isClickable = true;
        // The home spot is a separate child of the same table named after the plate, such as
        // "PattyPlate1Place", so the plate itself can move and still keep a fixed place to return
        // to.
        plate.originalPosition = Kit.Go(name + "Place", table).transform;
        return plate;
    }

    public T Veg<T>(string name, Transform table, string ingredient, int price) where T : Vegitables
    {
        T veg = Item<T>(name, table);
        veg.vegitableManager = vegitables;
        // Unlike Raw, the tapped name and the id differ: the player taps "Lettuce", but order ids
        // contain "AdOn1".
        veg.nameOfItem = ingredient;
        veg.priceOfItem = price;
        veg.isClickable = true;
        return veg;
    }

    public T Sauce<T>(string name, Transform table, string ingredient, int price) where T : Sauce
    {
        T sauce = Item<T>(name, table);
        sauce.sauceManager = sauces;
        sauce.nameOfItem = ingredient;
        sauce.priceOfItem = price;
        sauce.isClickable = true;
        return sauce;
    }

    public T Bun<T>(string name, Transform table) where T : Bun
    {
        T bun = Item<T>(name, table);
        bun.gameObject.AddComponent<Animation>();
        bun.bunManager = buns;
        // Points at the table's GameObject, not at the bun's own transform parent.
        bun.parent = table.gameObject;
        bun.isClickable = true;
        return bun;
    }

    /// <summary>
    /// Not added to any array here. World builders append the result to glasses.glasses themselves,
    /// and Finish does not collect glasses.
    /// </summary>
    Glass MakeGlass(string name, Transform table)
    {
        Glass glass = Item<Glass>(name, table);
        glass.glassHolderManager = glasses;
        glass.isDrink = true;
        glass.isClickable = true;
        glass.originalPosition = Kit.Go(name + "Place", table).transform;
        return glass;
    }

    T Holder<T>(string name, Transform table) where T : DessertHolder
    {
        // Uses Add rather than Item, so holders get no Image.
        T holder = Add<T>(name, table);
        holder.dessertHolderManager = desserts;
        return holder;
    }

    /// <summary>
    /// Sets only the shared tappable fields. Each caller sets gameManager and stores the maker on
    /// GameManager itself, as World0 and World1 do.
    /// </summary>
    T Maker<T>(string name, Transform table, string dish, int price) where T : TappingItems
    {
        T maker = Item<T>(name, table);
        maker.nameOfItem = dish;
        maker.priceOfItem = price;
        maker.isClickable = true;
        return maker;
    }

    // ---------------------------------------------------------------- worlds 0 and 1
    static void World0(GamePlayScene s)
    {
        Transform t = s.Table(0);
        Patty patty = s.Raw<Patty>("Patty", t, 5);
        s.stoves.pattyStove = s.Many(2, i => s.Stove<PattyStove>("PattyStove" + i, t));
        s.plates.pattyPlates = s.Many(2, i => s.Plate<PattyPlate>("PattyPlate" + i, t));
        PattyBun bun = s.Bun<PattyBun>("Bun", t);
        // "V-T" is the id orders use for this bun, as in the step id "Patty+V-T".
        bun.nameOfItem = "V-T";
        Vegitables lettuce = s.Veg<AdOn1>("Lettuce", t, "AdOn1", 2);
        s.Sauce<AdOn3>("Ketchup", t, "AdOn3", 2);
        Fish fish = s.Raw<Fish>("Fish", t, 6);
        // Fish is the only world 0 item flagged as unlocked by level, and it goes into unlockItems
        // on the next line.
        fish.isUnlockedByLevel = true;
        s.unlockItems.Add(fish.gameObject);
        s.stoves.fishStove = s.Many(2, i => s.Stove<FishStove>("FishStove" + i, t));
        s.plates.fishPlates = s.Many(2, i => s.Plate<FishPlate>("FishPlate" + i, t));
        s.Bun<SausagesBun>("HotDogBun", t).nameOfItem = "V-P";
        s.Veg<AdOn2>("Onion", t, "AdOn2", 2);
        s.Sauce<AdOn4>("Mustard", t, "AdOn4", 2);
        Juicer juicer = s.Maker<Juicer>("Juicer", t, "Juice", 6);
        juicer.gameManager = s.gm;
        s.gm.juicer = juicer;
        // Appends rather than assigns, so glasses from earlier worlds are kept. This works because
        // BuildShared starts the array empty. Names repeat per world, so Glass1 and Glass2 exist
        // on both tables.
        s.glasses.glasses = s.glasses.glasses.Concat(s.Many(2, i => s.MakeGlass("Glass" + i, t))).ToArray();
        CakeMaker cakeMaker = s.Maker<CakeMaker>("CakeMaker", t, "Cake", 8);
        cakeMaker.gameManager = s.gm;
        s.gm.cakeMaker = cakeMaker;
        s.desserts.cakeHolders = s.Many(2, i => s.Holder<CakeHolder>("CakeHolder" + i, t));
        // A single Cake object beside the holders, not inside one, hidden right away and tappable
        // once shown.
        s.desserts.cake = s.Item<Cake>("Cake", t);
        s.desserts.cake.gameObject.SetActive(false);
        s.desserts.cake.isClickable = true;
        // Tutorial level 1: the hand shows the raw patty and the bun for the first order.
        s.Step("Patty+V-T", patty.gameObject);
        // Same id as the step before, so the hand shows the patty and then the bun for one order.
        s.Step("Patty+V-T", bun.gameObject);
        s.Step("Patty+V-T+AdOn1", lettuce.gameObject);
    }

    static void World1(GamePlayScene s)
    {
        Transform t = s.Table(1);
        Shashlik shashlik = s.Raw<Shashlik>("Shashlik", t, 8);
        s.stoves.shashlikStove = s.Many(2, i => s.Stove<ShashlikStove>("ShashlikStove" + i, t));
        s.plates.shashlikPlates = s.Many(2, i => s.Plate<ShashlikPlate>("ShashlikPlate" + i, t));
        Vegitables tomato = s.Veg<AdOn1_1>("Tomato", t, "AdOn1_1", 2);
        s.Sauce<AdOn3_1>("BarbecueSauce", t, "AdOn3_1", 2);
        ChiniesRice rice = s.Raw<ChiniesRice>("ChiniesRice", t, 8);
        // The StoveManager field is chinies_Rice_Stove, but the objects are named RiceStove1 and
        // RiceStove2, which is what the player types.
        s.stoves.chinies_Rice_Stove = s.Many(2, i => s.Stove<Chinies_Rice_Stove>("RiceStove" + i, t));
        s.plates.chiniesRicePlates = s.Many(2, i => s.Plate<ChiniesRicePlate>("RicePlate" + i, t));
        Sauce soy = s.Sauce<AdOn2_1>("SoySauce", t, "AdOn2_1", 2);
        s.Veg<AdOn4_1>("Peas", t, "AdOn4_1", 2);
        Jicer_Soda_Manager soda = s.Maker<Jicer_Soda_Manager>("SodaMachine", t, "Soda", 5);
        soda.gameManager = s.gm;
        s.gm.juicer_Soda_Mangaer = soda;
        // Appends after world 0's two glasses, reusing the names Glass1 and Glass2; only the table
        // tells them apart.
        s.glasses.glasses = s.glasses.glasses.Concat(s.Many(2, i => s.MakeGlass("Glass" + i, t))).ToArray();
        PieMaker pieMaker = s.Maker<PieMaker>("PieMaker", t, "Pie", 8);
        pieMaker.gameManager = s.gm;
        s.gm.pieMaker = pieMaker;
        s.desserts.pieHolders = s.Many(2, i => s.Holder<PieHolder>("PieHolder" + i, t));
        s.desserts.pie = s.Item<Pie>("Pie", t);
        s.desserts.pie.gameObject.SetActive(false);
        s.desserts.pie.isClickable = true;
        // Two orders with two steps each; unlike world 0, no add-on step follows.
        s.Step("Shashlik+AdOn1_1", shashlik.gameObject);
        s.Step("Shashlik+AdOn1_1", tomato.gameObject);
        s.Step("ChiniesRice+AdOn2_1", rice.gameObject);
        s.Step("ChiniesRice+AdOn2_1", soy.gameObject);
    }

    // ---------------------------------------------------------------- shared part
    /// <summary>A dialog under its own popup layer (the scripts show and hide the layer).</summary>
    GameObject Dialog(string name, Transform ui)
    {
        GameObject popup = Kit.Go(name + "Popup", ui, false);
        // The inner dialog is what callers keep. The popup layer is reachable only through
        // transform.parent, which is how the energy dialog and the level results find it.
        return Kit.Go(name, popup.transform, false);
    }

    Text Localized(string name, Transform parent)
    {
        Text text = Kit.Txt(name, parent);
        // LocalizedText is added to the same object that Kit.Txt returned.
        text.gameObject.AddComponent<LocalizedText>();
        return text;
    }

    /// <summary>Two first children (shown when on, shown when off), as the boost buttons use them.</summary>
    T Toggle<T>(string name, Transform parent, Action<T> onClick) where T : Component
    {
        T c = null;
        // The lambda captures c while it is still null. It reads c at click time, after the
        // assignment below, so onClick receives the component.
        Button b = Kit.Btn(name, parent, () => onClick(c));
        Kit.Go("On", b.transform, false);
        // Child order matters: "On" is made first, so it is the first child, and "Off" the second,
        // as the boost buttons expect.
        Kit.Go("Off", b.transform);
        c = b.gameObject.AddComponent<T>();
        made.Add(c);
        return c;
    }

    void BuildShared()
    {
        GameObject root = Kit.Go("GamePlay");
        gm = Add<GameManager>("GameManager", root.transform);
        stoves = Add<StoveManager>("StoveManager", root.transform);
        plates = Add<PlateManager>("PlateManager", root.transform);
        cooking = Add<CookingItemManager>("CookingItemManager", root.transform);
        vegitables = Add<VegitableManager>("VegitableManager", root.transform);
        sauces = Add<SauceManager>("SauceManager", root.transform);
        buns = Add<BunManager>("BunManager", root.transform);
        glasses = Add<GlassHolderManager>("GlassHolderManager", root.transform);
        desserts = Add<DessertHolderManager>("DessertHolderManager", root.transform);
        CustomerManager customers = Add<CustomerManager>("CustomerManager", root.transform);
        // Wiring goes both ways: GameManager holds each manager here, and the next statement gives
        // each manager GameManager.
        gm.stoveManager = stoves; gm.plateManager = plates; gm.cookingItemManager = cooking; gm.vegitableManager = vegitables;
        gm.sauceManager = sauces; gm.glassHolderManager = glasses; gm.dessertHolderManager = desserts; gm.customerManager = customers;
        stoves.gameManager = plates.gameManager = cooking.gameManager = vegitables.gameManager = sauces.gameManager = buns.gameManager
            = glasses.gameManager = desserts.gameManager = customers.gameManager = gm;
        // Starts empty so World0 and World1 can Concat their glasses onto it.
        glasses.glasses = new Glass[0];
        kitchen = Kit.Go("Kitchen", root.transform).transform;
        // Six backgrounds, Background0 to Background5, all disabled. They are made through
        // Kit.Add, so Finish neither tracks nor fills them.
        gm.bg = Enumerable.Range(0, 6).Select(i => Kit.Add<Image>("Background" + i, kitchen)).ToArray();
        foreach (Image bg in gm.bg) bg.enabled = false;

        // Customers and their seats.
        Transform hall = Kit.Go("Hall", root.transform).transform;
        // Three seats for the three customers made below.
        customers.customerStayPosition = Many(3, i => Add<CustomerStayPosition>("Seat" + i, hall));
        foreach (CustomerStayPosition seat in customers.customerStayPosition)
        {
            // Each seat gets one second to reach and one second to leave.
            seat.customerManager = customers; seat.timeToReachPosition = 1f; seat.timeToOutPosition = 1f;
        }
        customers.customer = Many(3, i => Customer("Customer" + i, hall, customers));

        // HUD.
        Transform ui = Kit.Go("UI", root.transform).transform;
        // One object is both the HUD root and GameManager.gamePlayUI.
        GameObject hud = gm.gamePlayUI = Kit.Go("HUD", ui);
        gm.textForCoins = Kit.Txt("Coins", hud.transform);
        gm.textForGems = Kit.Txt("Gems", hud.transform);
        gm.coinsForShowOnBar = Add<Image>("CoinsBar", hud.transform);
        gm.gemsForShowOnBar = Add<Image>("GemsBar", hud.transform);
        gm.coinsForShowOnBar.gameObject.AddComponent<Animation>();
        gm.gemsForShowOnBar.gameObject.AddComponent<Animation>();
        gm.iconOfAlertDialogue = new Sprite[2];
        gm.angryCustomerUI = Kit.Go("AngryCustomers", hud.transform);
        gm.trashUI = Kit.Go("Trash", hud.transform);
        // Loops 1 to 3, giving Angry1 to Angry3 and Trash1 to Trash3.
        for (int i = 1; i <= 3; i++) { Kit.Add<Image>("Angry" + i, gm.angryCustomerUI.transform); Kit.Add<Image>("Trash" + i, gm.trashUI.transform); }
        gm.bonusLevelHeader = Kit.Go("BonusLevel", hud.transform, false);
        // Placeholder; Finish replaces it with the collected unlock items.
        gm.unlockItemsbyLevel = new GameObject[0];

        UiMAnager uiManager = gm.uiManager = Add<UiMAnager>("UiManager", root.transform);
        uiManager.gameManager = gm;
        TargetedScript target = uiManager.targetedScript = Add<TargetedScript>("Target", hud.transform);
        target.uiManager = uiManager;
        target.targetIconSprite = new Sprite[3];
        target.sideTargetSprites = new Sprite[4];
        target.bonus_TargetCurrentText = Kit.Txt("BonusTarget", target.transform);
        target.bonus_TargetCurrentText.gameObject.SetActive(false);
        TimerOrCustomer timer = uiManager.timerOrCustomer = Add<TimerOrCustomer>("TimeOrCustomers", hud.transform);
        timer.uiManager = uiManager; timer.timeToAdd = 40; timer.customerOrTimerSprite = new Sprite[2];
        Combo combo = uiManager.combo = Add<Combo>("Combo", hud.transform);
        combo.uiManager = uiManager; combo.comboTimer = 3f; combo.comboCounterImages = new Image[3];
        uiManager.loading = Kit.Go("Loading", ui, false);
        Kit.Btn("Pause", hud.transform, uiManager.clickOnPauseButton);

        // Pause dialog with the boosts; energy dialog on exit, on the pause dialog's popup (Exit shows it there).
        GameObject pause = uiManager.pauseDialogue = Dialog("Pause", ui);
        // The dialog is passed in so one handler can close whichever dialog it gets. The energy
        // dialog's "No" button reuses it below.
        Kit.Btn("Continue", pause.transform, () => uiManager.clickOnContineuButton(pause));
        Kit.Btn("Exit", pause.transform, uiManager.clickOnExitButton);
        BoostsManager boostsManager = Add<BoostsManager>("BoostsManager", pause.transform);
        boostsManager.gameManager = gm;
        boostsManager.boosts = new Boosts[] {
            Toggle<StoveBoost>("NoBurnBoost", pause.transform, b => b.clickOnBoost()),
            Toggle<StoveInstantBoost>("InstantCookBoost", pause.transform, b => b.clickOnBoost()),
            Toggle<CustomerBoost>("HappyCustomerBoost", pause.transform, b => b.clickOnBoost()),
            Toggle<DoubleCoinsBoost>("DoubleCoinsBoost", pause.transform, b => b.clickOnBoost()) };
        // boostNumber follows array order, starting at 1: NoBurn is 1, InstantCook 2,
        // HappyCustomer 3 and DoubleCoins 4.
        for (int i = 0; i < 4; i++) { boostsManager.boosts[i].boostsManager = boostsManager; boostsManager.boosts[i].boostNumber = i + 1; }
        GameObject boostDialog = boostsManager.bootsDialogue = Dialog("BoostDialog", ui);
        boostsManager.textForStatment = Localized("Statement", boostDialog.transform);
        Kit.Btn("OK", boostDialog.transform, boostsManager.clickOnOkButton);
        Kit.Btn("Close", boostDialog.transform, () => boostsManager.clickOnCrossButtn(boostDialog));
        GameObject boostInfo = boostsManager.dialogueInformation = Dialog("BoostInfo", ui);
        boostsManager.informationOfunlockItem = Localized("Information", boostInfo.transform);
        Kit.Btn("Close", boostInfo.transform, () => boostsManager.clickOnCrossButtn(boostInfo));
        // Placed on the pause dialog's popup layer, beside the pause dialog itself, rather than on
        // a layer of its own.
        GameObject energy = uiManager.energyDialogue = Kit.Go("Energy", pause.transform.parent, false);
        Kit.Btn("Yes", energy.transform, uiManager.clickOnYesEnergyButton);
        Kit.Btn("No", energy.transform, () => uiManager.clickOnContineuButton(energy));

        // Warning (more time / more customers), shop.
        GameObject warning = gm.warningDialogue = Dialog("Warning", ui);
        gm.warningHeading = Localized("Heading", warning.transform);
        gm.warningdialogueText = Localized("Question", warning.transform);
        gm.priceOfWarningDialogue = Kit.Txt("Price", warning.transform);
        Kit.Btn("Yes", warning.transform, gm.clickOnBuyButtonOfWarningDialogue);
        Kit.Btn("No", warning.transform, gm.clickOnNoButtonOdWarningDialogue);
        // One shop dialog is shared by GameManager, the boosts manager and, below, the auto-serve
        // power-up.
        GameObject shop = gm.shopDialogue = boostsManager.shop = Dialog("Shop", ui);
        Kit.Btn("Close", shop.transform, gm.clickOnCrossButtonOfShop);

        // Level end.
        GameComplete end = gm.gameComplete = Add<GameComplete>("GameComplete", root.transform);
        end.gameManager = gm;
        GameObject complete = end.levelCompleteDialogue = Dialog("LevelComplete", ui);
        // Fail and over are made as siblings of the complete dialog, so one popup layer carries
        // all three results.
        Transform results = complete.transform.parent;
        GameObject fail = end.levelFailDialogue = Kit.Go("LevelFail", results, false);
        GameObject over = end.levelOverDialogue = Kit.Go("LevelOver", results, false);
        // Index 0 is the complete dialog's level text and index 1 the fail dialog's.
        end.levelText = new[] { Kit.Txt("Level", complete.transform), Kit.Txt("Level", fail.transform) };
        end.totalCoinsText = Kit.Txt("TotalCoins", complete.transform);
        end.gemsText = Kit.Txt("Gems", complete.transform);
        end.keyText = Kit.Txt("Keys", complete.transform);
        end.comboText = Kit.Txt("Combo", complete.transform);
        // Index 0 is the reached amount and index 1 the target, both on the fail dialog.
        end.targetTextForLevelFail = new[] { Kit.Txt("Reached", fail.transform), Kit.Txt("Target", fail.transform) };
        end.targetCoinsTextForLevelover = Kit.Txt("Reached", over.transform);
        end.targetGemsTextForLevelover = Kit.Txt("Gems", over.transform);
        // Reward1 to Reward4 under the complete dialog.
        end.combinationOfReward = Many(4, i => Kit.Go("Reward" + i, complete.transform));
        end.targetImageSprite = new Sprite[3];
        end.sideTargetSprite = new Sprite[4];
        Button next = Kit.Btn("Next", complete.transform, end.clickOnNext, false);
        end.nextButtons = new[] { next.gameObject };
        Kit.Btn("Replay", complete.transform, end.clickOnReplay);
        Kit.Btn("Home", complete.transform, end.clickOnHome);
        Button triple = Kit.Btn("TripleCoins", complete.transform, end.clickOnWatch);
        Button watch = Kit.Btn("WatchVideo", fail.transform, end.clickOnWatch);
        // Index 0 is on the TripleCoins button and index 1 on WatchVideo; both buttons call
        // clickOnWatch.
        end.watchVideoText = new[] { Kit.Txt("Text", triple.transform), Kit.Txt("Text", watch.transform) };
        Kit.Btn("Replay", fail.transform, end.clickOnReplay);
        Kit.Btn("Home", fail.transform, end.clickOnHome);
        Kit.Btn("Home", over.transform, end.clickOnHome);

        // Power-ups, auto-serve, cupcakes, offer pack, tutorial.
        PowerUp powerUps = gm.powerUps = Add<PowerUp>("PowerUps", hud.transform);
        powerUps.gameManager = gm;
        // Four slots each for positions, status flags and images.
        powerUps.positions = new Transform[4]; powerUps.positionStatus = new bool[4]; powerUps.powerUpImages = new Image[4];
        AutoServeCustomerBoost autoServe = powerUps.autoServe = Toggle<AutoServeCustomerBoost>("AutoServe", hud.transform, a => a.clickOnPowerUp());
        autoServe.powerUp = powerUps;
        autoServe.priceOfPowerUp = 20;
        GameObject autoDialog = autoServe.buyDialogue = Dialog("AutoServeDialog", ui);
        autoServe.buyInfoText = Localized("Information", autoDialog.transform);
        autoServe.buyGemsButton = Kit.Btn("BuyGems", autoDialog.transform, gm.openShopDialogue, false).gameObject;
        // The Watch button runs the same handler as OK.
        autoServe.buyBoostButton = Kit.Btn("Watch", autoDialog.transform, autoServe.clickOnOkButton, false).gameObject;
        Kit.Btn("OK", autoDialog.transform, autoServe.clickOnOkButton);
        Kit.Btn("Close", autoDialog.transform, () => autoServe.clickOnCrossButtonOfDialogue(autoDialog));
        GameObject autoInfo = autoServe.infoDialogue = Dialog("AutoServeInfo", ui);
        Kit.Btn("Close", autoInfo.transform, () => autoServe.clickOnCrossButtonOfDialogue(autoInfo));
        autoServe.shopDialogue = shop;

        // Unlike the table items, the cupcake sits on the HUD, and its parent field points at the
        // HUD transform.
        CupCakes cupCakes = gm.cupCakes = Item<CupCakes>("Cupcake", hud.transform);
        cupCakes.gameManager = gm; cupCakes.parent = hud.transform; cupCakes.byDefaultUnlock = true; cupCakes.isClickable = true;

        OfferPackManager offers = gm.offerPackMAnager = Add<OfferPackManager>("OfferPackManager", root.transform);
        // Made through Add with active set to false, under a popup made with the same false flag.
        OfferPack pack = Add<OfferPack>("OfferPack", Kit.Go("OfferPopup", ui, false).transform, false);
        pack.offerPackManager = offers;
        pack.button = Kit.Btn("Offer", hud.transform, () => pack.showOfferPack(), false).gameObject;
        Kit.Btn("Close", pack.transform, pack.clickOnCrossButton);
        // The offer pack list holds just this one pack.
        offers.offerPacks = new[] { pack };

        tutorial = Add<Tutorial>("Tutorial", ui);
        // The hand comes from Kit.Add, so Finish does not fill it.
        tutorial.hand = Kit.Add<Animation>("Hand", ui, false);
    }

    Customer Customer(string name, Transform hall, CustomerManager customers)
    {
        // Customers are created inactive (active false).
        Customer c = Add<Customer>(name, hall, false);
        c.customerManager = customers;
        c.orderID = new List<string>();
        c.body = Kit.Go("Body", c.transform);
        c.body.AddComponent<Animator>();
        c.orderBox = Kit.Go("Order", c.transform, false);
        // Three dishes per customer, each with four ingredient slots (Ingredient1 to Ingredient4):
        // 12 slots per customer, 36 in all.
        c.orders = Many(3, i => Kit.Go("Dish" + i, c.orderBox.transform, false));
        foreach (GameObject dish in c.orders)
            for (int j = 1; j <= 4; j++)
            {
                GameObject part = Kit.Go("Ingredient" + j, dish.transform, false);
                part.AddComponent<Image>();
                part.AddComponent<IngridientName>();
            }
        c.patienceBar = Kit.Add<Image>("Bar", Kit.Go("Patience", c.transform, false).transform);
        c.targetedImage = Kit.Add<Image>("Target", c.transform);
        Kit.Go("Shine", c.targetedImage.transform, false);
        // Fixed sizes: two customer positions, three target-move positions, two text positions and
        // three target sprites; bodySprites starts empty.
        c.positionsOfCustomer = new Transform[2]; c.positionsOfMoveTargetImages = new Transform[3];
        c.textPositions = new Transform[2]; c.imagesOfTarget = new Sprite[3]; c.bodySprites = new Sprite[0];
        return c;
    }

    void Finish()
    {
        // The world count is the highest table key plus one. "GamePlay" has keys 0, 1 and 2,
        // giving 3. Dubai has only key 4, giving 5, so slots 0 to 3 get placeholders. No tables
        // gives 0.
        int worlds = tables.Count == 0 ? 0 : tables.Keys.Max() + 1;
        // Placeholder tables for missing keys keep gplays[world] indexed by world number.
        gm.gplays = Enumerable.Range(0, worlds).Select(w => tables.TryGetValue(w, out GameObject t) ? t : Kit.Go("NoTable" + w, kitchen, false)).ToArray();
        gm.unlockItemsbyLevel = unlockItems.ToArray();
        // Distinct compares objects, so a step list that points at one object twice still adds it
        // once.
        gm.objectsForTutorial = steps.Select(st => st.pointAt).Distinct().ToArray();
        tutorial.steps = steps.ToArray();
        // Each array comes from made by type, in creation order, so every Raw, Veg, Sauce and Bun
        // call reaches its manager without the world builders listing them.
        cooking.cookingItems = Made<CookingItem>();
        vegitables.vegitables = Made<Vegitables>();
        sauces.sauces = Made<Sauce>();
        buns.buns = Made<Bun>();
        // Runs after the world builders, so only fields they left unset get placeholders.
        foreach (Component c in made.ToArray())
            Kit.Fill(c);
    }

    T[] Made<T>() where T : Component
    {
        // OfType keeps creation order and matches subclasses too: Made<Sauce> returns every AdOn
        // sauce type.
        return made.OfType<T>().ToArray();
    }
}
