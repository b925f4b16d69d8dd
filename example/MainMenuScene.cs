// Scene 1, "Main Menu": the main menu, the level map with its worlds, target and message screens,
// the shop, upgrades, daily tasks, the spin wheel, subscription, achievements and offer packs.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole main-menu scene in code. One Build call creates the canvas and every screen and
/// dialogue as GameObjects, adds the game's components to them, and wires their fields and button
/// listeners to each other. The static tables at the top drive the repeated parts: the world ranges
/// lay out the level map, and the parallel boost and upgrade tables produce the target-screen
/// boosts, shop prices and upgrade racks, so their entries must stay in matching order. Small
/// helpers each build one recurring widget and return the piece the caller wires next. Each
/// component gets Kit.Fill only after its fields are set, and listeners that read fields assigned
/// further down rely on those fields being read only on click.
/// </summary>
public static class MainMenuScene
{
    // The levels of each world's map, in a row: world w holds worldStarts[w] to worldStarts[w + 1] - 1.
    static readonly int[] worldStarts = { 1, 21, 41, 81, 121, 161, 201 };
    /// <summary>
    /// Level number given to the bonus node; it is stored in map.levels at index 200, right after
    /// the 200 world levels, not at index 999.
    /// </summary>
    const int bonusLevel = 1000;
    /// <summary>
    /// The four boost tables are parallel: index i gives the component type, dialogue text and name
    /// prefix of boost i + 1, and the shop's price and counter fields are assigned in this same
    /// order further down.
    /// </summary>
    static readonly Type[] boostTypes = { typeof(StoveBoost), typeof(StoveInstantBoost), typeof(CustomerBoost), typeof(DoubleCoinsBoost) };
    static readonly string[] boostTexts = { "Food never burns on the stoves!", "Food cooks instantly!", "Customers never get angry!", "Double coins for every dish!" };
    static readonly string[] boostNames = { "NoBurn", "InstantCook", "NoAngry", "DoubleCoins" };
    /// <summary>
    /// Upgrade components in build order; index 1 must stay SweetStrawberryCoinsUpgrade, because
    /// the maker upgrade at index 2 casts upgradeItems[1] to that type, and a different type there
    /// would throw on the cast.
    /// </summary>
    static readonly Type[] upgradeTypes = { typeof(CakeCoinsUpgrade), typeof(SweetStrawberryCoinsUpgrade), typeof(SweetStrawberryMakerUpgrade), typeof(TemporaMeatStoveUpgrade),
        typeof(TemporaMeatUpgrade), typeof(TemporaPlatesUpgrade), typeof(TemporaRiceStoveUpgrade), typeof(TemporaRiceUpgrade), typeof(TemporaSaladUpgrade) };
    /// <summary>
    /// Table number of each upgrade, parallel to upgradeTypes; each value must also appear in the
    /// racks array in Build, or Array.IndexOf returns -1 and indexing the rack windows throws.
    /// </summary>
    static readonly int[] upgradeTables = { 0, 5, 5, 5, 5, 5, 5, 5, 5 };

    /// <summary>
    /// Builds the scene top down: the main components are created first so that every later section
    /// can point its fields and listeners at them.
    /// </summary>
    public static void Build()
    {
        Transform canvas = Kit.Go("Canvas").transform;
        MainMenuUI ui = canvas.gameObject.AddComponent<MainMenuUI>();
        GameObject menuGo = Kit.Go("MainMenu", canvas);
        MainMenu menu = menuGo.AddComponent<MainMenu>();
        // The map screen, its world switcher and its boost manager share one GameObject, so
        // switching the screen on or off switches all three together.
        GameObject mapGo = Kit.Go("LevelSelection", canvas, false);
        LevelManager map = mapGo.AddComponent<LevelManager>();
        ActiveNewWorld worlds = mapGo.AddComponent<ActiveNewWorld>();
        BoostsManager bm = mapGo.AddComponent<BoostsManager>();
        // Dialog returns the hidden dialogue inside its panel, so shopGo is what the shop buttons
        // show and what the close button hides.
        GameObject shopGo = Dialog("ShopDialog", canvas);
        Shop shop = shopGo.AddComponent<Shop>();
        Transform t = menuGo.transform;

        // Main menu
        menu.maineMenuUI = ui; menu.levelSelection = mapGo; menu.shop = shop;
        // The UI script and the menu hold references to each other, and the UI also gets both
        // screen roots so it can swap between menu and map.
        ui.mainMenu = menu; ui.mainMenuScreen = menuGo; ui.levelSelectionScreen = mapGo;
        // The coin and gem bars are shown on both screens (the menu's and the map's scripts redraw them).
        ui.textForCoins = Bar("Coins", canvas, out ui.coinsForShowOnBar);
        ui.textForGems = Bar("Gems", canvas, out ui.gemsForShowOnBar);
        Label(Kit.Btn("Play", t, menu.clickOnPlayButton), "Play");
        Label(Kit.Btn("Settings", t, ui.clickOnSettingsButton), "Settings");
        GameObject fan = ui.settingsButtons = Kit.Go("SettingsButtons", t);
        ui.buttonsPosition = new GameObject[4];
        // Toggle returns the button's Image and, through out, the on and off marks, with the off
        // mark hidden so each toggle starts out showing "on".
        ui.sound = Toggle("Sound", fan.transform, ui.clickOnToggleSound, out ui.soundOnOf);
        ui.music = Toggle("Music", fan.transform, ui.clickOnToggleMusic, out ui.musicOnOf);
        Label(Kit.Btn("Language", fan.transform, ui.btnChangeLanguage, false), "Language");
        Label(Kit.Btn("Privacy", fan.transform, ui.clickOnPrivacyButton, false), "Privacy");
        ui.soundImages = new Sprite[2]; ui.musicImages = new Sprite[2];
        // The lambda reads shopGo at click time, so the shop opens through the same handler that
        // the Quit button uses for the exit dialogue.
        GameObject shopButton = Label(Kit.Btn("Shop", t, () => ui.clickOnAboutUsOrShop(shopGo)), "Shop");
        ui.GOWCallToAction = new[] { Kit.Txt("SaleBadge", shopButton.transform, "Sale!").gameObject, null };
        Label(Kit.Btn("Quit", t, () => ui.clickOnAboutUsOrShop(ui.exitDialogue)), "Quit");
        Kit.Btn("FreeCoins", t, ui.clickOnGetFreeCoins);
        Label(Kit.Btn("Achievements", t, ui.clickOnShowAchievments), "Daily Tasks");
        Kit.Btn("Profile", t, ui.clickOnShowPlayerProfile);
        // Spin wheel, subscription and offer packs are created now so their buttons can sit on the
        // main menu; their dialogues are wired in later sections.
        SpinWheel spin = Kit.Add<SpinWheel>("SpinWheel", canvas);
        GameSubscriptionHandler subs = ui.subscriptionHandler = Kit.Add<GameSubscriptionHandler>("Subscription", canvas);
        // Of the three subscription controls only the VIP offer button starts visible; the claim
        // button and the timer are created hidden.
        subs._getOfferButton = Kit.Btn("VIP", t, ui.showVIPDialogue).gameObject;
        subs._claimButton = Kit.Btn("Claim", t, subs.ClaimSubscriptionReward, false).gameObject;
        subs._timerButton = Kit.Go("VIPTimer", t, false);
        subs._timerText = Kit.Txt("VIPTime", subs._timerButton.transform);
        OfferPackManager packs = ui.offerPackManager = Kit.Add<OfferPackManager>("OfferPacks", canvas);

        // Energy, shown on both screens
        EnergyHandler energy = ui.energyHandler = Kit.Go("EnergyBar", canvas).AddComponent<EnergyHandler>();
        // The bar's Animation sits on the same object as the EnergyHandler.
        energy.energyBar = energy.gameObject.AddComponent<Animation>();
        energy.energyText = Kit.Txt("Energy", energy.transform);
        energy.timerText = Kit.Txt("EnergyTimer", energy.transform);
        Kit.Btn("BuyEnergy", energy.transform, ui.clickOnBuyEnergyDialogue);
        energy.mainMenuUI = ui; energy.shop = shop;

        // Level map
        map.mainMenuUI = ui; map._boostManager = bm;
        // worlds.mainMenuUI must be set before the world loop, because World builds a delegate
        // from worlds.mainMenuUI.showGems, and a null target would throw there.
        worlds.mainMenuUI = ui;
        map.textForCoins = ui.textForCoins; map.textForGems = ui.textForGems;
        // Both Animations come from the bar objects that Bar created, so the map plays the same
        // bar animations as the menu.
        map.coinsBar = ui.coinsForShowOnBar.GetComponent<Animation>(); map.gemsBar = ui.gemsForShowOnBar.GetComponent<Animation>();
        Kit.Btn("Home", mapGo.transform, ui.clickOnHomeButton);
        ComingUpThings openUpgrades = null;
        openUpgrades = Kit.Btn("Upgrades", mapGo.transform, () => openUpgrades.tapOnOpenPage()).gameObject.AddComponent<ComingUpThings>();
        GameObject mapShop = Kit.Btn("Shop", mapGo.transform, () => ui.clickOnAboutUsOrShop(shopGo)).gameObject;
        ui.GOWCallToAction[1] = Kit.Txt("SaleBadge", mapShop.transform, "Sale!").gameObject;
        RewardedGems freeGems = null;
        // Same capture pattern: freeGems is null while the lambda is built but holds the
        // RewardedGems component by the time the button can be clicked.
        freeGems = Kit.Btn("FreeGems", mapGo.transform, () => freeGems.onClick()).gameObject.AddComponent<RewardedGems>();
        freeGems._rewardText = Kit.Txt("FreeGemsAmount", freeGems.transform);
        freeGems._mainMenuUI = ui;
        // Six worlds from seven start values; the last entry, 201, is one past level 200, so the
        // levels array has 201 slots: 200 world levels plus the bonus node.
        int worldCount = worldStarts.Length - 1;
        map.scrolViews = new GameObject[worldCount];
        map.levels = new Level[worldStarts[worldCount]];
        for (int w = 0; w < worldCount; w++)
        {
            // Only world 0's map starts active; the others are switched on by the world buttons.
            GameObject view = map.scrolViews[w] = Kit.Go("Map" + w, mapGo.transform, w == 0);
            Transform content = Kit.Go("Content", view.transform).transform;
            // Example: w = 2 gives first = 41 and last = 80, a forty-level world; w = 0 gives
            // levels 1 to 20.
            int first = worldStarts[w], last = worldStarts[w + 1] - 1;
            // A next world's button shows once its first level is reached, that is once this world's last level is won.
            GameObject next = w + 1 < worldCount ? World(worlds, view.transform, w + 1, last + 1, false) : null;
            // Every world except the first also gets a button back to the previous world; it is
            // built with showLevel 0 and without the unlock listeners.
            if (w > 0)
                World(worlds, view.transform, w - 1, 0, true);
            for (int n = first; n <= last; n++)
            {
                Level lv = map.levels[n - 1] = MapLevel(map, content, "Level" + n, n, w, false); // playAnimations enables it once reached
                // Each level needs as many keys as its world's index. The scroll offset falls 200
                // per level within its world, e.g. level 45 in world 2 gets -200 × 4 = -800.
                lv.requiredKeys = w; lv.valueOfScroll = -200 * (n - first);
                // Only the last level of worlds 0 to 4 leads on to a next world; world 5's last
                // level has next == null.
                bool toNextWorld = n == last && next != null;
                // That final level holds the next world's button and wants w + 1 keys, and it is
                // the only level that creates a key-status text.
                if (toNextWorld) { lv.newWorldButton = next; lv.slotKeys = w + 1; lv.keyStatus = Kit.Txt("KeysToNextWorld", lv.transform); }
                Kit.Fill(lv);
                // Clearing keyStatus after Kit.Fill, not before, leaves it null on every other
                // level, whatever Fill assigned to it.
                if (!toNextWorld) lv.keyStatus = null;
            }
        }
        // The bonus level stands beside world 0's row. No win marks it reached, so its button takes a tap from the start.
        Level bonus = map.levels[worldStarts[worldCount] - 1] = MapLevel(map, map.scrolViews[0].transform, "BonusLevel", bonusLevel, 0, true);
        // The bonus node is flagged as bonus and as a table-1 level and asks for one key, unlike
        // world 0's levels, which ask for none.
        bonus.requiredKeys = 1; bonus.isBonusLevel = bonus.isTable1 = true;
        // Kit.Fill is chained here because it returns the level; keyStatus is then cleared just as
        // on ordinary levels.
        Kit.Fill(bonus).keyStatus = null;
        // The world switcher and the map share one array of map views, so both index worlds the
        // same way.
        worlds.worlds = map.scrolViews;

        // Target screen with the boosts, bonus objective screens, messages
        GameObject target = map.targetScreen = Dialog("Target", canvas);
        map.levelNumberText = Kit.Txt("TargetLevel", target.transform);
        map.targetText = Kit.Txt("TargetGoal", target.transform);
        map.limitText = Kit.Txt("TargetLimit", target.transform);
        // The sprite arrays are only sized here; their slots stay empty.
        map.targetSprites = new Sprite[3]; map.limitSprites = new Sprite[2]; map.sideTargetSprites = new Sprite[4];
        bm.boosts = new Boosts[4];
        for (int i = 0; i < 4; i++)
        {
            // k copies the loop variable: all lambdas would share the single i, which is 4 once
            // the loop ends, and bm.boosts[4] would throw on click.
            int k = i;
            // The lambda reads bm.boosts[k] at click time, because the Boosts component is only
            // added to this button two lines later.
            Button b = Kit.Btn("Boost" + (i + 1), target.transform, () => bm.boosts[k].clickOnBoost());
            Kit.Go("InUse", b.transform, false);
            // AddComponent with the Type from boostTypes, cast to Boosts, so every entry in
            // boostTypes must derive from Boosts.
            Boosts boost = bm.boosts[i] = (Boosts)b.gameObject.AddComponent(boostTypes[i]);
            boost.textForNumberOfBoosts = Kit.Txt(boostNames[i] + "Stock", Kit.Go("Stock", b.transform, false).transform);
            boost.boostsManager = bm; boost.boostNumber = i + 1; boost.textForStatemt = boostTexts[i];
            // The unlock text rises with the boost number: boost 1 says Level 3, boost 4 says
            // Level 6.
            boost.unlockReqString = "Unlocks at Level " + (i + 3);
            Kit.Fill(boost);
        }
        Kit.Btn("TargetPlay", target.transform, map.clickOnPlayButton);
        Kit.Btn("TargetClose", target.transform, map.hideTargetScreen);
        // Both objective screens reuse the map's play button handler, and each has its own close
        // button that hides only its dialogue.
        map.objectiveScreens = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject objective = map.objectiveScreens[i] = Dialog("Objective" + (i + 1), canvas);
            Kit.Btn("ObjectivePlay" + (i + 1), objective.transform, map.clickOnPlayButton);
            Close("ObjectiveClose" + (i + 1), objective);
        }
        GameObject low = map.energyLowDialogue = Dialog("EnergyLow", canvas);
        Localized("EnergyLowText", low.transform, "Not enough energy!");
        Kit.Btn("Refill", low.transform, ui.clickOnBuyEnergyDialogue);
        Close("EnergyLowClose", low);
        GameObject noJob = map.noJobDialogue = Dialog("NoJob", canvas);
        Localized("NoJobText", noJob.transform, "No more jobs here: every star is collected!");
        Close("NoJobClose", noJob);
        GameObject locked = map.whyLockedDialogue = Dialog("WhyLocked", canvas);
        // The locked-level text starts empty, for the map to fill in.
        map.whyLockedText = Localized("WhyLockedText", locked.transform, "");
        map.keysNeededText = Kit.Txt("KeysNeeded", locked.transform);
        Close("WhyLockedClose", locked);
        Kit.Fill(map);
        // The energy handler's second dialogue is the map's energy-low dialogue, so the handler
        // and the map share that one object.
        energy.energyDialogues = new[] { Dialog("EnergyDialog", canvas), low };
        energy.priceText = Kit.Txt("EnergyPrice", energy.energyDialogues[0].transform);
        Kit.Btn("BuyEnergyGems", energy.energyDialogues[0].transform, ui.clickOnBuyEnergyButton);
        // Index 0 passed to closeEnergyDialogue matches the buy dialogue's place in
        // energyDialogues.
        Kit.Btn("EnergyClose", energy.energyDialogues[0].transform, () => ui.closeEnergyDialogue(0));

        // Boost dialogues
        GameObject boostDialog = bm.bootsDialogue = Dialog("BoostDialog", canvas);
        bm.textForStatment = Localized("BoostText", boostDialog.transform, "");
        bm.dialogueInformationPart = Kit.Go("BoostInfo", boostDialog.transform, false);
        bm.priceText = Kit.Txt("BoostPrice", bm.dialogueInformationPart.transform);
        bm.moreCoinsRequiredObject = Kit.Go("MoreGems", bm.dialogueInformationPart.transform, false);
        bm.textOfInformation = Kit.Txt("GemsShort", bm.moreCoinsRequiredObject.transform);
        // All three buttons share clickOnOkButton and all start hidden.
        bm.buyBoostButton = Label(Kit.Btn("BoostBuy", boostDialog.transform, bm.clickOnOkButton, false), "Buy");
        bm.buyGemsButton = Label(Kit.Btn("BoostGetGems", boostDialog.transform, bm.clickOnOkButton, false), "Shop");
        bm.getFreeButton = Label(Kit.Btn("BoostFree", boostDialog.transform, bm.clickOnOkButton, false), "Free");
        // The free button is set 80 units below the dialogue's centre.
        bm.getFreeButton.transform.localPosition = new Vector3(0, -80, 0);
        Kit.Btn("BoostClose", boostDialog.transform, () => bm.clickOnCrossButtn(boostDialog));
        GameObject boostInfo = bm.dialogueInformation = Dialog("BoostLocked", canvas);
        bm.informationOfunlockItem = Localized("BoostLockedText", boostInfo.transform, "");
        Kit.Btn("BoostLockedClose", boostInfo.transform, () => bm.clickOnCrossButtn(boostInfo));
        // The boost manager gets the shop's GameObject, not the Shop component, unlike energy and
        // the main menu.
        bm.levelManager = map; bm.shop = shopGo;
        Kit.Fill(bm);

        // Shop: coins, gems, packs and boosts pages
        shop.levelManager = map;
        string[] pages = { "Coins", "Gems", "Packs", "Boosts" };
        // Tabs and pages are parallel: tab i opens page i through clickOnEnableMode(i), and only
        // the coins page starts visible.
        shop.gemsAndCoins = new GameObject[4]; shop.coinsAndGemsImages = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            // Copied for the same reason as k in the boost loop: without it every tab would call
            // clickOnEnableMode(4).
            int k = i;
            shop.coinsAndGemsImages[i] = Kit.Btn(pages[i] + "Tab", shopGo.transform, () => shop.clickOnEnableMode(k)).GetComponent<Image>();
            shop.gemsAndCoins[i] = Kit.Go(pages[i] + "Page", shopGo.transform, i == 0);
        }
        Transform coinsPage = shop.gemsAndCoins[0].transform, gemsPage = shop.gemsAndCoins[1].transform, packsPage = shop.gemsAndCoins[2].transform, boostsPage = shop.gemsAndCoins[3].transform;
        // Coin, gem and pack prices pass no boost, so their timers are marked as in-app timers.
        shop.coin1Pack = Holder("Coins500", coinsPage, null);
        Kit.Btn("CoinsVideo", coinsPage, () => shop.clickOnBuyCoinsPacks(1));
        shop.freeCoinsButton = Kit.Btn("ShopFreeCoins", coinsPage, shop.clickOnGetFreeCoins).gameObject;
        shop.gems1Pack = Holder("Gems100", gemsPage, null);
        Kit.Btn("GemsVideo", gemsPage, () => shop.clickOnBuyGemsPacks(1));
        Transform offer = Kit.Go("OfferPackPrices", packsPage).transform;
        shop.Offer1Stuff = new OfferPackTextHolder
        {
            OldOfferCoins = Kit.Txt("OldOfferCoins", offer), OldOfferGems = Kit.Txt("OldOfferGems", offer),
            CutLine = Kit.Go("CutLine", offer, false), NewPanel = Kit.Go("NewPanel", offer, false),
            OldOfferBoosts = new Text[0], NewOfferBoosts = new Text[0]
        };
        shop.Offer1Stuff.NewOfferCoins = Kit.Txt("NewOfferCoins", shop.Offer1Stuff.NewPanel.transform);
        shop.Offer1Stuff.NewOfferGems = Kit.Txt("NewOfferGems", shop.Offer1Stuff.NewPanel.transform);
        shop.Offer1Stuff._timer = Timer(shop.Offer1Stuff.NewPanel, shop.Offer1Stuff.CutLine, null);
        Kit.Btn("Pack1", packsPage, () => shop.clickOnPacks(1));
        Kit.Btn("MegaOffer", packsPage, shop.purchaseMegaOffer);
        Kit.Btn("ShopSubscribe", packsPage, shop.purchaseSubscription);
        shop.removeAdsButton = Kit.Btn("RemoveAds", packsPage, shop.clickOnRemoveAdsButton).gameObject;
        shop.loadingInappText = Kit.Txt("RemoveAdsPrice", shop.removeAdsButton.transform);
        SimplePackTextHolder[] boostPrices = new SimplePackTextHolder[4];
        Text[] counters = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            int k = i;
            // Boost prices pass the boost they belong to, so their timers are not in-app timers.
            boostPrices[i] = Holder(boostNames[i] + "Price", boostsPage, bm.boosts[i]);
            counters[i] = Kit.Txt(boostNames[i] + "Count", boostsPage);
            // The purchase is given the boost's GameObject, looked up through k when the button is
            // clicked.
            Kit.Btn("BuyBoost" + (i + 1), boostsPage, () => shop.BoostPurchase(bm.boosts[k].gameObject));
        }
        // Relies on boostPrices sharing boostTypes' order: 0 NoBurn, 1 InstantCook, 2 NoAngry, 3
        // DoubleCoins.
        shop.Unburnt = boostPrices[0]; shop.InstantCook = boostPrices[1]; shop.AngryCustomer = boostPrices[2]; shop.DoubleCoins = boostPrices[3];
        shop.stoveBoostCounter = counters[0]; shop.instantBoostCounter = counters[1]; shop.customerBoostCounter = counters[2]; shop.doubleCoinsBoostCounter = counters[3];
        shop.whiteAndBlackSprites = new Sprite[2];
        Kit.Btn("ShopClose", shopGo.transform, () => ui.clickOnCrossOfDialogues(shopGo));
        Kit.Fill(shop);

        // Upgrades: one rack of items per kitchen
        GameObject page = Dialog("UpgradeScreen", canvas);
        UpgradeItemsManager um = page.AddComponent<UpgradeItemsManager>();
        openUpgrades.pageToOpen = page;
        um.levelManager = map; um.shop = shopGo;
        um.upgradeItems = new UpgradeItems[upgradeTypes.Length];
        um.allRackWindows = new GameObject[2];
        // Rack window r holds table racks[r], so table 0 maps to window 0 and table 5 to window 1.
        int[] racks = { 0, 5 };
        for (int r = 0; r < racks.Length; r++)
        {
            GameObject rack = um.allRackWindows[r] = Kit.Go("Rack" + racks[r], page.transform, r == 0);
            // rack is declared inside the loop body, so each tab's lambda captures its own window
            // rather than a shared variable.
            Kit.Btn("RackTab" + racks[r], page.transform, () => um.clickOnChangeRack(rack));
        }
        for (int i = 0; i < upgradeTypes.Length; i++)
        {
            GameObject go = null;
            // The button is named after the type without "Upgrade", e.g. CakeCoinsUpgrade becomes
            // "CakeCoins", and sits in the rack matching its table; go is captured so the click
            // passes this button.
            go = Kit.Btn(upgradeTypes[i].Name.Replace("Upgrade", ""), um.allRackWindows[Array.IndexOf(racks, upgradeTables[i])].transform, () => um.clickOnItemForUpgrade(go)).gameObject;
            UpgradeItems item = um.upgradeItems[i] = (UpgradeItems)go.AddComponent(upgradeTypes[i]);
            item.upgradeItemsManager = um; item.tableNumber = upgradeTables[i];
            item.upgradeImages = new Sprite[3]; item.quantityImage = new Sprite[2]; item.advantageImage = new Sprite[2];
            if (item is SweetStrawberryCoinsUpgrade ssc) ssc.upgradeOrderImages = new Sprite[3];
            // um.upgradeItems[1] is already set here, since index 1 is built one pass before the
            // maker at index 2.
            if (item is SweetStrawberryMakerUpgrade ssm) { ssm.upgradedSweetCupImages = new Sprite[3]; ssm.sweetStrawberryCoinsUpgrade = (SweetStrawberryCoinsUpgrade)um.upgradeItems[1]; }
            if (item is TemporaMeatUpgrade tm) tm.upgradeOrderImages = new Sprite[3];
            if (item is TemporaRiceUpgrade tr) tr.upgradeOrderImages = new Sprite[3];
            if (item is TemporaSaladUpgrade ts) ts.upgradeOrder0Images = new Sprite[3];
            Kit.Fill(item);
            // The "Recommended" marker is added after Kit.Fill and starts hidden.
            Kit.Go("Recommended", go.transform, false);
        }
        GameObject upgradeDialog = um.unlockItemDialogue = Dialog("UpgradeDialog", canvas);
        um.dialogueInformationPart = Kit.Go("CoinsInfo", upgradeDialog.transform, false);
        um.textOfInformation = Kit.Txt("CoinsShort", um.dialogueInformationPart.transform);
        Kit.Btn("UpgradeOk", upgradeDialog.transform, um.clickOnOkButton);
        Kit.Btn("UpgradeClose", upgradeDialog.transform, um.clickOnCrossButtn);
        um.quantityImageOfDialogue = new Image[2]; um.advatageImageOfDialogue = new Image[2];
        Transform quantity = (um.quatityInformationPart = Kit.Go("QuantityInfo", upgradeDialog.transform, false)).transform;
        Transform advantage = (um.advantageInformationPart = Kit.Go("AdvantageInfo", upgradeDialog.transform, false)).transform;
        um.textQuantityOfDialogue = new[] { Kit.Txt("QuantityFrom", quantity), Kit.Txt("QuantityTo", quantity) };
        um.textAdvantageOfDialogue = new[] { Kit.Txt("AdvantageFrom", advantage), Kit.Txt("AdvantageTo", advantage) };
        GameObject upgradeInfo = um.infoDialogue = Dialog("UpgradeLocked", canvas);
        um.infoDialogueText = Kit.Txt("UpgradeLockedText", upgradeInfo.transform);
        Close("UpgradeLockedClose", upgradeInfo);
        Kit.Btn("UpgradeContinue", page.transform, um.clickOnContineuButton);
        // The offer prefab is given no parent and stays hidden.
        GameObject offerPrefab = Kit.Go("UpgradeOfferPrefab", null, false);
        um._prefabGOW = offerPrefab.AddComponent<StoreUpgradeGOW>();
        um._prefabGOW._newPriceValue = Kit.Txt("UpgradeOfferPrice", offerPrefab.transform);
        um._prefabGOW.LeftTimeLabel = Kit.Txt("UpgradeOfferTime", offerPrefab.transform);
        Kit.Fill(um);

        // Daily tasks and statistics: the achievements panel
        GameObject achievements = ui.achievementsParentDialogue = Kit.Go("AchievementsPanel", canvas, false);
        achievements.AddComponent<Image>();
        ui.statsDialogue = Kit.Go("Stats", achievements.transform, false);
        ui.achievementDialogue = Kit.Go("DailyTasks", achievements.transform, false);
        Kit.Btn("AchievementsClose", achievements.transform, ui.clickOnHideAchievments);
        // The task manager is given no parent; the three task views go under the daily-tasks
        // panel.
        DailyTaskManager tasks = Kit.Add<DailyTaskManager>("DailyTaskManager");
        DailyTaskUI[] taskUIs = new DailyTaskUI[3];
        for (int i = 0; i < 3; i++)
        {
            // Tasks are numbered from 1, so k runs 1 to 3 in names and in CollectReward.
            int k = i + 1;
            DailyTaskUI task = taskUIs[i] = Kit.Add<DailyTaskUI>("Task" + k, ui.achievementDialogue.transform);
            // Collect buttons start hidden. The lambda captures this iteration's task and k, so
            // each one collects its own task.
            task._collectButton = Kit.Btn("Collect" + k, task.transform, () => task.CollectReward(k), false).gameObject;
            task._descriptionText = Kit.Txt("Task" + k + "Text", task.transform);
            task._progressText = Kit.Txt("Task" + k + "Progress", task.transform);
            task._rewardValueText = Kit.Txt("Task" + k + "Reward", task.transform);
            task._boosts = new Sprite[4];
            task.mainMenuUI = ui;
            Kit.Fill(task);
        }
        tasks._task1 = taskUIs[0]; tasks._task2 = taskUIs[1]; tasks._task3 = taskUIs[2];
        // Three days of three tasks. For example, day 1's third task asks for 10 served customers
        // and rewards 1 NoBurn boost; Task falls back to NoBurn when no boost type is given, and
        // coin and gem rewards ignore it.
        tasks._tasksList = new[]
        {
            Day(Task(TaskModel.TaskType.UpgradeItems, 1, RewardModel.RewardType.Gems, 10), Task(TaskModel.TaskType.EarnCoins, 100, RewardModel.RewardType.Coins, 50),
                Task(TaskModel.TaskType.ServeCustomers, 10, RewardModel.RewardType.Boost, 1, RewardModel.BoostType.NoBurn)),
            Day(Task(TaskModel.TaskType.ServeDishes, 10, RewardModel.RewardType.Gems, 10), Task(TaskModel.TaskType.ServeDrinks, 5, RewardModel.RewardType.Coins, 200),
                Task(TaskModel.TaskType.UseBoosts, 1, RewardModel.RewardType.Boost, 1, RewardModel.BoostType.IntantCook)),
            Day(Task(TaskModel.TaskType.TrashDishes, 3, RewardModel.RewardType.Gems, 5), Task(TaskModel.TaskType.EarnCoins, 500, RewardModel.RewardType.Boost, 1, RewardModel.BoostType.DoubleCoins),
                Task(TaskModel.TaskType.ServeCustomers, 20, RewardModel.RewardType.Boost, 1, RewardModel.BoostType.CustomersNoAngry)),
        };

        // Spin wheel: opens by itself once a day
        spin.mainMenuUI = ui;
        spin.dailySpin = Kit.Go("DailySpinDialog", spin.transform, false);
        Transform frame = Kit.Go("WheelFrame", spin.dailySpin.transform).transform;
        spin.spin = Kit.Go("Wheel", frame);
        Localized("DailySpinTitle", frame, "Daily Spin");
        Kit.Btn("Spin", frame, spin.clickOnSpinbutton);
        Kit.Btn("SpinClose", frame, spin.clickOnCrossButton);
        spin.claimRewardDialogue = Kit.Go("SpinReward", spin.dailySpin.transform, false);
        spin.claimRewardImage = Kit.Go("RewardImage", spin.claimRewardDialogue.transform).AddComponent<Image>();
        Kit.Btn("SpinCollect", spin.claimRewardDialogue.transform, spin.giveReward);
        spin.reward = new System.Collections.Generic.List<Sprite>();
        // Eight reward sprites, created empty.
        for (int i = 0; i < 8; i++) spin.reward.Add(new Sprite());
        // A single linear curve from (0, 0) to (1, 1).
        spin.animationCurves = new System.Collections.Generic.List<AnimationCurve> { new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)) };

        // Subscription dialogues
        subs.mainMenuUI = ui;
        subs._subscriptionDialogue = Kit.Go("VIPDialog", subs.transform, false);
        // This text carries no LocalizedText, unlike the Localized labels.
        Kit.Txt("VIPText", subs._subscriptionDialogue.transform, "VIP: 1000 coins and 2 of every boost each day");
        // Both the VIP dialogue and its offer dialogue buy through the shop's own subscription
        // purchase.
        Kit.Btn("Subscribe", subs._subscriptionDialogue.transform, shop.purchaseSubscription);
        Kit.Btn("VIPOffer", subs._subscriptionDialogue.transform, subs.clickOnSubscriptionOfferButton);
        Kit.Btn("VIPClose", subs._subscriptionDialogue.transform, subs.clickOnCrossButtonOfSubscription);
        subs._subsciptionOfferDialogue = Kit.Go("VIPOfferDialog", subs.transform, false);
        Kit.Btn("VIPOfferBuy", subs._subsciptionOfferDialogue.transform, shop.purchaseSubscription);
        Kit.Btn("VIPOfferClose", subs._subsciptionOfferDialogue.transform, subs.clickOnCrossButtonOfOfferDialogue);
        subs._congratulationDialogue = Kit.Go("Congrats", subs.transform, false);
        Kit.Txt("CongratsText", subs._congratulationDialogue.transform, "Congratulations!");
        Kit.Btn("CongratsClose", subs._congratulationDialogue.transform, subs.clickOnCrossButtonOfCongrates);

        // Offer packs, lit in turn on the main menu
        packs.offerPacks = new OfferPack[2];
        for (int i = 0; i < 2; i++)
        {
            int k = i + 1;
            OfferPack pack = packs.offerPacks[i] = Dialog("OfferPack" + k, canvas).AddComponent<OfferPack>();
            pack.offerPackManager = packs; pack.offerPackNumber = k;
            // Both offer buttons call showAvailabeOfferPack(true) and start hidden; which pack
            // they lead to is left to the manager.
            pack.button = Kit.Btn("Offer" + k, t, () => packs.showAvailabeOfferPack(true), false).gameObject;
            Kit.Txt("Offer" + k + "Label", pack.button.transform, "Offer pack " + k);
            Kit.Txt("OfferPack" + k + "Text", pack.transform, "Offer pack " + k + ": one of every boost");
            // k is 1 or 2 here, matching the pack number and the shop's clickOnPacks argument.
            Kit.Btn("OfferBuy" + k, pack.transform, () => shop.clickOnPacks(k));
            Kit.Btn("OfferClose" + k, pack.transform, pack.clickOnCrossButton);
        }

        // Languages, privacy, exit, tutorial hand, loading
        LocalizationManager languages = Kit.Add<LocalizationManager>("Localization", canvas);
        languages.languageDialogue = Dialog("LanguageDialog", canvas);
        foreach (string file in new[] { "English", "French", "Spanish" })
            Kit.Txt(file + "Label", Kit.Btn(file, languages.languageDialogue.transform, () => ui.SetLanguge(file)).transform, file);
        Localized("LanguageTitle", languages.languageDialogue.transform, "Choose a language");
        GameObject consent = ui.consentDialogue = Dialog("Consent", canvas);
        Localized("PrivacyText", consent.transform, "Privacy");
        Close("PrivacyClose", consent);
        GameObject exit = ui.exitDialogue = Dialog("ExitDialog", canvas);
        Localized("QuitText", exit.transform, "Quit");
        Kit.Btn("QuitYes", exit.transform, ui.clickOnQuitButton);
        Kit.Btn("PlayOn", exit.transform, ui.clickOnPlayOn);
        Tutorial tutorial = Kit.Add<Tutorial>("Tutorial", canvas);
        GameObject hand = Kit.Go("Hand", tutorial.transform, false);
        // The hand image takes no raycasts, so taps pass through it to the buttons beneath.
        hand.AddComponent<Image>().raycastTarget = false;
        tutorial.hand = hand.AddComponent<Animation>();
        // The tutorial starts with no steps.
        tutorial.steps = new TutorialStep[0];
        ui.loading = Kit.Go("Loading", canvas, false);
        for (int i = 0; i < 6; i++) Kit.Go("LoadingPicture" + i, ui.loading.transform);
        ui.fillLoadingImage = Kit.Go("LoadingBar", ui.loading.transform).AddComponent<Image>();
        foreach (GameObject badge in ui.GOWCallToAction) badge.SetActive(false);
        // These Fill calls come last because their components' fields are set throughout the
        // sections above.
        Kit.Fill(ui);
        Kit.Fill(energy);
        Kit.Fill(subs);
        Kit.Fill(spin);
        Kit.Fill(openUpgrades);
        Kit.Fill(freeGems);
    }

    /// <summary>A dialogue (hidden) on its own backdrop, which the scripts switch on with it.</summary>
    static GameObject Dialog(string name, Transform parent)
    {
        // Creates an active panel under the parent and the dialogue inside it, then returns the
        // dialogue, not the panel.
        return Kit.Go(name, Kit.Go(name + "Panel", parent).transform, false);
    }

    /// <summary>A close button that hides the dialogue (the scene's own SetActive(false) listener).</summary>
    static void Close(string name, GameObject dialog)
    {
        // Only the dialogue is hidden; its panel is left as it is.
        Kit.Btn(name, dialog.transform, () => dialog.SetActive(false));
    }

    static GameObject Label(Button button, string text)
    {
        // The label is named after the button plus "Label" and is marked for localization.
        Localized(button.name + "Label", button.transform, text);
        // Returns the GameObject so callers can keep the button or hang a badge on it.
        return button.gameObject;
    }

    static Text Localized(string name, Transform parent, string text)
    {
        Text t = Kit.Txt(name, parent, text);
        // Each text built through here gets a LocalizedText component next to it.
        t.gameObject.AddComponent<LocalizedText>();
        return t;
    }

    /// <summary>A figure bar: an Image that plays its animation when the figure (its Text child) changes.</summary>
    static Text Bar(string name, Transform parent, out Image bar)
    {
        bar = Kit.Go(name + "Bar", parent).AddComponent<Image>();
        bar.gameObject.AddComponent<Animation>();
        // The figure's Text is a child of the bar Image; the caller receives the Text and, through
        // out, the bar.
        return Kit.Txt(name, bar.transform);
    }

    /// <summary>A settings button (hidden until the settings fan out) with its on and off marks.</summary>
    static Image Toggle(string name, Transform parent, UnityEngine.Events.UnityAction onClick, out GameObject[] onOff)
    {
        Button b = Kit.Btn(name, parent, onClick, false);
        // Index 0 is the "on" mark, index 1 the "off" mark.
        onOff = new[] { Kit.Txt(name + "On", b.transform, name + " on").gameObject, Kit.Txt(name + "Off", b.transform, name + " off").gameObject };
        onOff[1].SetActive(false);
        // Returns the Image of the button Kit.Btn made, which the UI keeps as the toggle's image.
        return b.GetComponent<Image>();
    }

    /// <summary>A level's node on the map: its stone, number, stars and key.</summary>
    static Level MapLevel(LevelManager map, Transform parent, string name, int n, int w, bool enabled)
    {
        GameObject go = Kit.Go(name, parent);
        Level lv = go.AddComponent<Level>();
        lv.selfImage = go.AddComponent<Image>();
        // Map levels are built with their Button off, while the bonus node passes enabled = true.
        go.AddComponent<Button>().enabled = enabled;
        lv.levelManager = map; lv.levelNumber = n; lv.scrolViewNumber = w;
        lv.text = Kit.Txt("Number", go.transform).gameObject;
        lv.text.AddComponent<Outline>();
        lv.starParent = Kit.Go("Stars", go.transform);
        // Three star images, created disabled.
        for (int s = 1; s <= 3; s++)
            Kit.Go("Star" + s, lv.starParent.transform).AddComponent<Image>().enabled = false;
        lv.keyObject = Kit.Go("Key", go.transform, false);
        lv.keyObject.AddComponent<Image>(); lv.keyObject.AddComponent<Animation>();
        // Two empty slots for the key's move positions.
        lv.keyMovePosition = new Transform[2];
        return lv;
    }

    /// <summary>A world button of the map: the next world (shown once showLevel is reached) or the previous one.</summary>
    static GameObject World(ActiveNewWorld worlds, Transform map, int world, int showLevel, bool previous)
    {
        GameObject go = null;
        // go is captured before assignment, so loadWorld receives this very button when it is
        // clicked.
        go = Kit.Btn("World" + world, map, () => worlds.loadWorld(go)).gameObject;
        if (!previous)   // its other listeners: the 5 gems, given once, and the gem bar that shows them
        {
            go.GetComponent<Button>().onClick.AddListener(worlds.unlockWorld);
            go.GetComponent<Button>().onClick.AddListener(worlds.mainMenuUI.showGems);
        }
        NewWorld nw = go.AddComponent<NewWorld>();
        // One chained assignment sets the key need, world number and gpNumber all to the world
        // index, e.g. 1 for the button built in world 0's map.
        nw.needKeys = nw.worldNumber = nw.gpNumber = world;
        // Next-world buttons get the first level of that world, e.g. 21; back buttons get 0.
        nw.showLevelNumber = nw.animateLevelNumber = showLevel;
        nw.isPrevious = previous;
        Kit.Go("Lock", go.transform);
        Kit.Go("KeyCount", go.transform);
        // The glow's Animator is added disabled.
        Kit.Go("Glow", go.transform).AddComponent<Animator>().enabled = false;
        return go;
    }

    /// <summary>The old and offer prices of a shop item, with the offer's countdown.</summary>
    static SimplePackTextHolder Holder(string name, Transform parent, Boosts boost)
    {
        Transform t = Kit.Go(name, parent).transform;
        // The strike line and the new-price panel start hidden; the old price is the only part
        // shown.
        SimplePackTextHolder h = new SimplePackTextHolder { oldHolder = Kit.Txt("OldPrice", t), CutLine = Kit.Go("CutLine", t, false), NewPanel = Kit.Go("NewPanel", t, false) };
        h.newHolder = Kit.Txt("NewPrice", h.NewPanel.transform);
        // The timer sits inside the new-price panel and is handed both the panel and the strike
        // line.
        h._timer = Timer(h.NewPanel, h.CutLine, boost);
        return h;
    }

    static TimerOnGOW Timer(GameObject panel, GameObject cutLine, Boosts boost)
    {
        TimerOnGOW timer = Kit.Add<TimerOnGOW>("OfferTime", panel.transform);
        timer.gameObject.AddComponent<Text>();
        // A null boost marks the timer as an in-app offer; a boost price gets false and keeps its
        // boost.
        timer.CutLine = cutLine; timer.NewPanel = panel; timer.boost = boost; timer.isInApp = boost == null;
        return timer;
    }

    static TaskPerDay Day(DailyTask a, DailyTask b, DailyTask c)
    {
        // Wraps three tasks into one day, in slot order 1, 2, 3.
        return new TaskPerDay { _task1 = a, _task2 = b, _task3 = c };
    }

    static DailyTask Task(TaskModel.TaskType type, int quantity, RewardModel.RewardType reward, int amount, RewardModel.BoostType boost = RewardModel.BoostType.NoBurn)
    {
        // Builds one task: type and target count in the task model; reward type, amount and boost
        // type in the reward model.
        return new DailyTask
        {
            _taskModel = new TaskModel { _tType = type, _quantity = quantity },
            _rewardModel = new RewardModel { _rType = reward, _quantity = amount, _bType = boost }
        };
    }
}
