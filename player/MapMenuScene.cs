// The "MapMenu" scene: the level map (buttons, background images, the scroll content), the top
// bar (charge, PP, lives, masks) and the pop-up panels of MapMenuUI, as its scene file would have
// them. Panels start inactive; each has an Animator for its In/Out triggers.
using System.Collections.Generic;
using RenreVex.UI;
using RenreVex.UI.MapMenu;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build creates the whole scene in code and passes the created parts into the public fields of the
/// components that use them, so names, tags and field links here stand in for what those components
/// expect to find.
/// </summary>
static class MapMenuScene
{
    /// <summary>Background images along the map, one every 4000 units.</summary>
    public const int Images = 11;

    /// <summary>Captions (UILanguage ids) of the 29 achievements: title, description.</summary>
    static readonly int[,] AchievementCaptions = {
        { 38, 39 }, { 147, 148 }, { 149, 150 }, { 22, 23 }, { 26, 27 }, { 32, 33 }, { 151, 152 },
        { 153, 154 }, { 155, 156 }, { 157, 158 }, { 159, 160 }, { 18, 19 }, { 24, 25 }, { 161, 162 },
        { 28, 29 }, { 163, 164 }, { 30, 31 }, { 165, 166 }, { 34, 35 }, { 167, 168 }, { 36, 37 },
        { 171, 172 }, { 173, 174 }, { 175, 176 }, { 177, 178 }, { 179, 180 }, { 181, 182 },
        { 183, 184 }, { 185, 186 } };

    public static void Register()
    {
        // The name "MapMenu" must match the strings SceneControl tests in StartUp, Leave and
        // Prompts, or the map's start-up steps would not run for this scene.
        EngineHost.RegisterScene("MapMenu", Build);
    }

    /// <summary>
    /// Some steps depend on earlier ones: ui.scroll, ui.top, content and scrollRect must exist
    /// before the RelockControl block reads them, and every panel is attached to ui right after it
    /// is built.
    /// </summary>
    static void Build()
    {
        // ui is false, so the camera gets a plain Transform rather than a RectTransform, and it
        // sits at the root with the MainCamera tag.
        var camera = Make.Obj("Main Camera", null, false, "MainCamera");
        camera.AddComponent<Camera>();

        // Every manager of the map lives on this one canvas object, next to MapMenuUI.
        var canvas = Make.Obj("MapMenuCanvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<UIFunctions>();
        var ui = canvas.AddComponent<MapMenuUI>();
        canvas.AddComponent<AdsControl>();
        var randomAds = canvas.AddComponent<RandomAdsControl>();
        randomAds.adsFrequency = 20;
        randomAds.adsFrequencyInGame = 50;
        canvas.AddComponent<LoginDateManager>();
        // This component is filled further down with the badge counter and one entry per
        // achievement row.
        var achievements = canvas.AddComponent<AchievementsManager>();
        var maskControl = canvas.AddComponent<MapMenuMasksControl>();
        var objects = canvas.AddComponent<MapMenuUIObjectsControl>();

        // The scrolling map.
        var scroll = Make.Obj("Scroll", canvas);
        // RelockControl later takes ui.scroll.raycaster, so this object must be assigned here
        // first.
        ui.scroll = new UIScroll { panel = scroll, raycaster = scroll.AddComponent<GraphicRaycaster>() };
        var scrollRect = scroll.AddComponent<ScrollRect>();
        // 20640 is also the default mapMenuPosition of a new save, so the content starts where a
        // fresh map opens.
        var content = Make.Obj("Content", scroll, true, "MapMenuPosition");
        Make.At(content, 0, 20640);
        var fases = InGameScene.Fases();
        // Level n sits at y = -20640 + (n - 1) * 300, so level 1 is at -20640 and level 2 at
        // -20340. The loop starts at 1, so entry 0 of Fases gets no button, and with fewer than
        // two entries no level buttons are made.
        for (int n = 1; n < fases.Count; n++) MapButton(content, n, -20640 + (n - 1) * 300);
        // An extra button numbered 156 is placed at y 20000, outside the spacing of the loop.
        MapButton(content, 156, 20000);
        var backgrounds = Make.Obj("Backgrounds", content);
        for (int k = 0; k < Images; k++)
        {
            var image = Make.Obj("MapImage" + (k + 1), backgrounds, true, "MapMenuImages");
            // k = 0 gives y 1024 and k = 10, the last of Images, gives 41024.
            Make.At(image, 0, 1024 + 4000 * k);
            // The image starts fully transparent. Its art is left to MapMenuImageLoading, whose
            // paths run from MapMenu/Background1 to Background11.
            image.AddComponent<Image>().color = new Color(1, 1, 1, 0);
            image.AddComponent<MapMenuImageLoading>().path = "MapMenu/Background" + (k + 1);
        }
        // Three decor images are added to UIObj at map positions 2000, 20000 and 40000, each with
        // delta 3000.
        foreach (var (name, position) in new[] { ("Planet", 2000f), ("Moon", 20000f), ("Station", 40000f) })
        {
            objects.UIObj.Add(new UIObject { gameobject = Make.Image(backgrounds, name).gameObject, position = position, delta = 3000 });
        }

        // The top bar.
        var top = Make.Obj("Top", canvas);
        ui.top = new UITop { panel = top, raycaster = top.AddComponent<GraphicRaycaster>() };
        // These labels are linked only by tag. The tags must match what the map start-up looks
        // for, since GeneralManager.MapMenuAwake gathers the tagged labels.
        Make.Text(top, "ChargeRemaining", "0 W").tag = "MapMenuChargeRemaining";
        Make.Text(top, "PowerPoints", "0 PP").tag = "MapMenuPowerPoints";
        var extra = Make.Text(top, "ExtraPP", "");
        extra.tag = "MapMenuExtraPP";
        extra.gameObject.AddComponent<Animator>();
        var playServices = Make.Button(top, "PlayServicesButton");
        ui.top.playServicesButton = playServices.gameObject;
        // PlayServicesCheck is handed the same object it sits on, which is also stored as
        // ui.top.playServicesButton.
        playServices.gameObject.AddComponent<PlayServicesCheck>().button = playServices.gameObject;
        Make.Button(top, "StoreButton");
        Make.Button(top, "AchievementsButton");
        Make.Button(top, "MasksButton");
        Make.Button(top, "AdsButton");
        // The badge starts inactive. Its counter Text goes to AchievementsManager, so the badge
        // object and the number are reached separately.
        var badge = Make.Obj("AchievementBadge", top, true, null, false);
        achievements.achievementNumber = Make.Text(badge, "AchievementNumber", "0");

        var lives = Make.Obj("Lives", top).AddComponent<LivesSpriteUpdate>();
        // Slots are written by index, so the iconBattery array that LivesSpriteUpdate provides
        // must already hold at least five entries.
        for (int i = 0; i < 5; i++) lives.iconBattery[i] = Make.Image(lives.gameObject, "Life" + (i + 1));
        lives.iconPlusBattery = Make.Image(lives.gameObject, "PlusBattery");
        lives.timer = Make.Text(lives.gameObject, "Timer", "");
        lives.full = Make.Text(lives.gameObject, "Full", "");

        // The five batteries wear the chosen masks.
        var batteries = Make.Obj("Batteries", top).AddComponent<MapMenuBatteryAnimation>();
        var masks = batteries.gameObject.AddComponent<LoadMaskOnUI>();
        masks.runIE = true;
        // Each MapBattery call appends its Mask image to masks.images, so the list order is Blue,
        // Red, Purple, Yellow, Green.
        batteries.mainBatteryBlue = MapBattery(batteries.gameObject, "Blue", masks);
        batteries.mainBatteryRed = MapBattery(batteries.gameObject, "Red", masks);
        batteries.mainBatteryPurple = MapBattery(batteries.gameObject, "Purple", masks);
        batteries.mainBatteryYellow = MapBattery(batteries.gameObject, "Yellow", masks);
        batteries.mainBatteryGreen = MapBattery(batteries.gameObject, "Green", masks);

        var relock = Make.Button(top, "Relock");
        var rc = relock.gameObject.AddComponent<RelockControl>();
        // The Animator goes on the Relock button itself, next to the RelockControl that drives it.
        rc.anim = relock.gameObject.AddComponent<Animator>();
        // content was made with ui true, so this RectTransform exists.
        rc.rect = content.GetComponent<RectTransform>();
        rc.scrollCanvas = ui.scroll.raycaster;
        rc.topCanvas = ui.top.raycaster;
        rc.scrollRect = scrollRect;

        ui.background = new UIBlackBackground { animator = Make.Anim(canvas, "BlackBackground") };

        // Store.
        var store = new UIStore();
        // Panel adds the title with caption 3. The store's own raycaster is added afterwards
        // because Panel adds none.
        GameObject p = Panel(canvas, "Store", store, 3);
        store.raycaster = p.AddComponent<GraphicRaycaster>();
        store.closeButton = Make.Button(p, "Close", 188);
        // Product returns the buy button, not the row. Only the premium and subscription buttons
        // are kept; the 50PP and 150PP ones are not stored.
        store.premiumButton = Product(p, "Premium", 4, 5, 8);
        // Starts inactive with editor text "Active" plus caption 7, so UILanguage can replace the
        // text by language.
        store.premiumBought = Make.Text(p, "PremiumBought", "Active", 7, false).gameObject;
        store.subscriptionButton = Product(p, "Subscription", 9, 10, 11);
        store.subscriptionBought = Make.Text(p, "SubscriptionBought", "", 0, false).gameObject;
        Product(p, "50PP", 12, 13, 14);
        // Reuses description caption 13 of the 50PP product.
        Product(p, "150PP", 15, 13, 16);
        store.blackImage = Make.Anim(p, "BlackImage");
        ui.store = store;

        var loadingStore = new UILoadingStore();
        // No title caption is passed, so this panel gets no Title text.
        p = Panel(canvas, "LoadingStore", loadingStore);
        loadingStore.closeButton = Make.Button(p, "Close", 188);
        // Only the Loading view starts active; Success and Error start hidden.
        loadingStore.loading = View(p, "Loading", 62, 55);
        loadingStore.success = View(p, "Success", 65, 66, false);
        loadingStore.error = View(p, "Error", 63, 64, false);
        ui.loadingStore = loadingStore;

        // Achievements: one row per achievement, with its claim button.
        var achievementsPanel = new RenreVex.UI.MapMenu.UIAchievements();
        p = Panel(canvas, "Achievements", achievementsPanel, 17);
        achievementsPanel.closeButton = Make.Button(p, "Close", 188);
        ui.achievements = achievementsPanel;
        // Row i reads AchievementCaptions[i - 1], so row 1 takes {38, 39}. The bound 29 matches
        // the table's rows and GameData's achievement count.
        for (int i = 1; i <= 29; i++)
        {
            var row = Make.Obj("Achievement" + i, p);
            // The claim button starts hidden and gets its own UIFunctions, apart from the canvas
            // one.
            var claim = Make.Button(row, "Claim" + i, 20, false);
            claim.gameObject.AddComponent<UIFunctions>();
            // global:: is needed because the imported RenreVex.UI.MapMenu namespace also has a
            // UIAchievements, the panel type used above.
            achievements.achievements.Add(new global::UIAchievements
            {
                title = Make.Text(row, "Title", "", AchievementCaptions[i - 1, 0]),
                description = Make.Text(row, "Description", "", AchievementCaptions[i - 1, 1]),
                button = claim.gameObject,
                claimed = Make.Text(row, "Claimed", "", 21, false).gameObject,
            });
        }

        var dailyLogin = new UIDailyLogin();
        p = Panel(canvas, "DailyLogin", dailyLogin, 40);
        Make.Text(p, "Description", "", 42);
        dailyLogin.claimButton = Make.Button(p, "Claim", 41);
        ui.dailyLogin = dailyLogin;

        // Mask store: one row per battery colour.
        var maskStore = new UIMaskStore();
        p = Panel(canvas, "MaskStore", maskStore, 48);
        maskStore.closeButton = Make.Button(p, "Close", 188);
        ui.maskStore = maskStore;
        // One row per entry of Persistent.BatteryColours, added to maskControl.maskControl in that
        // order.
        foreach (string colour in Persistent.BatteryColours)
        {
            var row = Make.Obj("Mask" + colour, p);
            // Price is a container, so the price block can be shown or hidden apart from its Value
            // text.
            var price = Make.Obj("Price", row);
            maskControl.maskControl.Add(new MapMenuMaskUI
            {
                left = Make.Button(row, "Left").gameObject,
                mask = Make.Image(row, "Mask"),
                right = Make.Button(row, "Right").gameObject,
                title = Make.Text(row, "Title", ""),
                set = Make.Button(row, "Set", 47),
                buy = Make.Button(row, "Buy", 6),
                selectedText = Make.Text(row, "Selected", "", 49).gameObject,
                price = price,
                priceValue = Make.Text(price, "Value", ""),
            });
        }

        var restoreLives = new UIRestoreLives();
        p = Panel(canvas, "RestoreLives", restoreLives, 43);
        restoreLives.closeButton = Make.Button(p, "Close", 188);
        Make.Text(p, "Question", "", 44);
        Make.Text(p, "Cost", "", 45);
        // The Restore button is created but not stored on restoreLives.
        Make.Button(p, "Restore", 46);
        ui.restoreLives = restoreLives;

        var ads = new UIAdvertisement();
        p = Panel(canvas, "Advertisement", ads, 50);
        ads.closeButton = Make.Button(p, "Close", 188);
        // Of the advertisement views, only WatchAds starts active; the others start hidden.
        ads.watchAds = View(p, "WatchAds", 51, 52);
        // Watch sits inside the WatchAds view, so it shows and hides with that view.
        Make.Button(ads.watchAds, "Watch", 53);
        ads.loading = View(p, "Loading", 54, 55, false);
        ads.loadingFailed = View(p, "LoadingFailed", 56, 57, false);
        ads.complete = View(p, "Complete", 58, 59, false);
        // A text caption of 0 makes View skip the Text line, leaving only a title.
        ads.skipped = View(p, "Skipped", 60, 0, false);
        ads.limitedReached = View(p, "LimitReached", 61, 0, false);
        ui.advertisement = ads;

        var randomAd = new UIRandomAdvertisement();
        p = Panel(canvas, "RandomAdvertisement", randomAd, 67);
        randomAd.closeButton = Make.Button(p, "Close", 188);
        randomAd.loading = View(p, "Loading", 68, 0);
        randomAd.loadingFailed = View(p, "LoadingFailed", 69, 0, false);
        randomAd.complete = View(p, "Complete", 70, 0, false);
        ui.randomAdvertisement = randomAd;

        var comingSoon = new UIComingSoon();
        p = Panel(canvas, "ComingSoon", comingSoon, 71);
        comingSoon.closeButton = Make.Button(p, "Close", 188);
        Make.Text(p, "Congratulations", "", 72);
        Make.Text(p, "Description", "", 73);
        ui.comingSoon = comingSoon;

        var cloudSave = new UICloudSave();
        p = Panel(canvas, "CloudSave", cloudSave);
        cloudSave.raycaster = p.AddComponent<GraphicRaycaster>();
        // Login and Skip are children of the Authenticate view, not of the panel.
        cloudSave.authenticate = View(p, "Authenticate", 105, 107);
        Make.Button(cloudSave.authenticate, "Login", 108);
        Make.Button(cloudSave.authenticate, "Skip", 106);
        cloudSave.trying = View(p, "Trying", 141, 142, false);
        cloudSave.successful = View(p, "Successful", 143, 144, false);
        cloudSave.error = View(p, "Error", 145, 146, false);
        cloudSave.close = Make.Button(p, "Close", 188);
        ui.cloudSave = cloudSave;

        var playServicesPanel = new UIPlayServices();
        p = Panel(canvas, "PlayServices", playServicesPanel, 194);
        playServicesPanel.raycaster = p.AddComponent<GraphicRaycaster>();
        // The cloud save component sits on the Play Services panel. Its four buttons below are not
        // stored anywhere.
        p.AddComponent<GPG_CloudSaveSystem>();
        Make.Button(p, "Achievements", 17);
        Make.Button(p, "Leaderboard");
        Make.Button(p, "SaveToCloud");
        Make.Button(p, "LoadFromCloud");
        ui.playServices = playServicesPanel;
    }

    /// <summary>A level button on the map: locked until MapButtons releases it.</summary>
    static void MapButton(GameObject content, int number, float y)
    {
        // The MapMenuButtons tag is how these buttons are gathered later; the name only carries
        // the level number.
        var go = Make.Obj("Fase" + number, content, true, "MapMenuButtons");
        Make.At(go, 0, y);
        var mb = go.AddComponent<MapButtons>();
        mb.number = number;
        mb.overrideNumber = string.Empty;
        mb.image = go.AddComponent<Image>();
        mb.button = go.AddComponent<Button>();
        // Starts non-interactable.
        mb.button.interactable = false;
        mb.textNumber = Make.Text(go, "Number", "");
        // text holds the RectTransform of the same label that textNumber refers to.
        mb.text = mb.textNumber.GetComponent<RectTransform>();
        // The energy array must hold three slots. Each energy image starts transparent.
        for (int i = 0; i < 3; i++)
        {
            mb.energy[i] = Make.Image(go, "Energy" + (i + 1));
            mb.energy[i].color = new Color(1, 1, 1, 0);
        }
    }

    static Animator MapBattery(GameObject parent, string colour, LoadMaskOnUI masks)
    {
        // The Animator object is named MapBattery plus the colour, with a disabled Mask image
        // under it.
        var battery = Make.Anim(parent, "MapBattery" + colour);
        var mask = Make.Image(battery.gameObject, "Mask");
        mask.enabled = false;
        // Appending here fixes each battery's place in masks.images by call order.
        masks.images.Add(mask);
        return battery;
    }

    /// <summary>An inactive pop-up with its Animator and title caption.</summary>
    static GameObject Panel(GameObject canvas, string name, UIBasic basic, int title = 0)
    {
        // Every panel starts inactive and gets its Animator before the title is added.
        var panel = Make.Obj(name, canvas, true, null, false);
        basic.panel = panel;
        basic.panelAnimator = panel.AddComponent<Animator>();
        // With title 0 no Title text is made, as for LoadingStore and CloudSave.
        if (title > 0) Make.Text(panel, "Title", "", title);
        return panel;
    }

    /// <summary>One state view of a panel: a title and a line of text.</summary>
    static GameObject View(GameObject panel, string name, int title, int text, bool active = true)
    {
        var view = Make.Obj(name, panel, true, null, active);
        Make.Text(view, "Title", "", title);
        // text 0 leaves the view with only its title.
        if (text > 0) Make.Text(view, "Text", "", text);
        return view;
    }

    /// <summary>A store product: title, description, price caption and its buy button.</summary>
    static GameObject Product(GameObject store, string name, int title, int description, int price)
    {
        var row = Make.Obj(name, store);
        Make.Text(row, "Title", "", title);
        Make.Text(row, "Description", "", description);
        var buy = Make.Button(row, "Buy");
        // The price caption is a Text under the buy button, not under the row.
        Make.Text(buy.gameObject, "Price", "", price);
        // Callers get the button object, so they can store it as the product's buy button.
        return buy.gameObject;
    }
}
