// The InGame scene, built in code as its scene file would have it: the board's managers, the camera,
// and the in-game canvas with every panel InGameUIManager drives. The prefabs the board is mounted
// from are in InGamePrefabs.cs, the levels in InGameLevels.cs, the board printout in InGameShow.cs.
using System.Collections.Generic;
using RenreVex.MapRelatedFunctions;
using RenreVex.UI.InGame;
using UnityEngine;
using UnityEngine.UI;

public static partial class InGameScene
{
    /// <summary>
    /// Registers the "InGame" scene and every prefab the in-game code loads from Resources.
    /// Called once by the player before the first scene loads.
    /// </summary>
    public static void Register()
    {
        // Registers the board pieces for every map type in MapTypes, plus the holders and the
        // tutorial foreground. Nothing here builds a scene yet; BuildScene is only handed over to
        // run later.
        RegisterPrefabs();
        // Fills the backgrounds array and the level foreground that MakeFase looks up. Fases calls
        // it again, and the null check on backgrounds makes that later call return at once.
        RegisterBackdrops();
        // BuildScene is passed as the builder for the "InGame" name. Everything it creates is made
        // anew each time it runs, so nothing is kept between loads of the scene.
        EngineHost.RegisterScene("InGame", BuildScene);
    }

    static void BuildScene()
    {
        // The camera rig: its Animator is the one MapManager and the foreground trigger "In" on;
        // the camera itself is found by name ("Main Camera") and as Camera.main.
        GameObject rig = Obj("CameraRig", null);
        // This Animator is handed to BuildCanvas and stored as ui.misc.camera, so the UI code and
        // the rig share the same instance.
        Animator cameraAnimator = rig.AddComponent<Animator>();
        GameObject cam = Obj("Main Camera", rig.transform);
        // Camera.main finds the camera by this tag, so renaming the object still needs the tag
        // kept.
        cam.tag = "MainCamera";
        // The camera sits 22 units above the rig. The 90-degree turn about x makes it look
        // straight down at the board.
        cam.transform.localPosition = new Vector3(0, 22, 0);
        cam.transform.localRotation = Quaternion.Euler(90, 0, 0);
        Camera camera = cam.AddComponent<Camera>();
        camera.farClipPlane = 1000f;

        // The managers of the board.
        GameObject managers = Obj("InGameManagers", null);
        managers.AddComponent<InGameManager>();
        // Assigned directly, the way Unity would deserialize them, so code that reads maps or map
        // at start finds empty values rather than null.
        MapManager mapManager = managers.AddComponent<MapManager>();
        // Unity serializes these, so they are never null in a scene: an empty list and an empty map.
        mapManager.maps = new List<Info>();
        mapManager.map = new Info();
        GameController controller = managers.AddComponent<GameController>();
        // The controller starts with active set to false; this builder never switches it on.
        controller.active = false;
        // A serialized field: the scene holds an instance with its default values.
        controller.touch = new Touch();
        managers.AddComponent<FloorColorManager>();
        RandomAdsControl ads = managers.AddComponent<RandomAdsControl>();
        ads.adsFrequency = -1;
        ads.adsFrequencyInGame = 50;

        // The object MapFunctions.EnableOnlyStarterMap moves under the starter map.
        GameObject boardCollider = Obj("BoardCollider", null);

        // The rig's Animator and the collider object are created first because UIMisc stores
        // references to both.
        BuildCanvas(cameraAnimator, boardCollider);
    }

    static void BuildCanvas(Animator cameraAnimator, GameObject boardCollider)
    {
        // The root canvas is the only panel holder created active here; apart from the top bar and
        // the watts counter, every panel below starts hidden.
        GameObject canvas = Obj("InGameCanvas", null);
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<GraphicRaycaster>();
        // The buttons of the canvas call UIFunctions (pause/menu/retry/next/energy block/masks).
        canvas.AddComponent<UIFunctions>();

        // Each Build method creates its objects under the canvas and returns a plain holder of
        // references, not a component; the manager reaches the objects only through these fields.
        InGameUIManager ui = canvas.AddComponent<InGameUIManager>();
        ui.top = BuildTop(canvas.transform);
        ui.energyBlock = BuildEnergyBlock(canvas.transform);
        ui.pause = BuildPause(canvas.transform);
        ui.pauseBottom = BuildPauseBottom(canvas.transform);
        ui.store = BuildStore(canvas.transform);
        ui.loadingStore = BuildLoadingStore(canvas.transform);
        ui.restoreLives = BuildRestoreLives(canvas.transform);
        ui.confirm = BuildConfirm(canvas.transform);
        ui.energyBlockBottom = BuildEnergyBlockBottom(canvas.transform);
        ui.misc = new UIMisc();
        ui.misc.camera = cameraAnimator;
        ui.misc.collider = boardCollider;
    }

    static UITop BuildTop(Transform parent)
    {
        GameObject topObject = Obj("Top", parent);
        UITop top = new UITop();
        top.raycaster = topObject.AddComponent<GraphicRaycaster>();

        // Passing null text and id 0 gives a bare Image and Button with no caption child.
        top.pauseButton = Btn("PauseButton", topObject.transform, null, 0);
        top.energyButton = Btn("EnergyButton", topObject.transform, null, 0);
        top.maskButton = Btn("MaskButton", topObject.transform, null, 0);
        // MaskBlocked is a child of the mask button, so hiding or moving the button also affects
        // it.
        GameObject maskBlocked = Obj("MaskBlocked", top.maskButton.transform);
        top.maskBlocked = maskBlocked.AddComponent<Image>();
        // Hidden in the scene file; SwitchMaskBlocked shows it while masks are off.
        top.maskBlocked.enabled = false;
        // Both mask captions start inactive, so neither is printed by show until the game
        // activates one.
        top.maskOn = Obj("MasksOn", topObject.transform, false);
        Caption("MasksOnText", top.maskOn.transform, 113);
        top.maskOff = Obj("MasksOff", topObject.transform, false);
        Caption("MasksOffText", top.maskOff.transform, 114);

        // These Animators sit on otherwise empty objects; only their states matter, and show lists
        // any of them that are playing.
        top.blackImage1 = Obj("BlackImage1", topObject.transform).AddComponent<Animator>();
        top.blackImage2 = Obj("BlackImage2", topObject.transform).AddComponent<Animator>();
        GameObject battery = Obj("WinBattery", topObject.transform);
        top.battery = battery.AddComponent<Animator>();
        top.pp1 = Obj("PP1", topObject.transform).AddComponent<Animator>();
        top.pp2 = Obj("PP2", topObject.transform).AddComponent<Animator>();
        top.pp3 = Obj("PP3", topObject.transform).AddComponent<Animator>();

        GameObject earnedPP = Obj("EarnedPP", topObject.transform, false);
        top.earnedPP = earnedPP.AddComponent<Animator>();
        top.earnedPPText = Label("EarnedPPText", earnedPP.transform, "");
        GameObject earnedWatts = Obj("EarnedWatts", topObject.transform, false);
        top.earnedWatts = earnedWatts.AddComponent<Animator>();
        top.earnedWattsText = Label("EarnedWattsText", earnedWatts.transform, "");

        top.notEnoughPP = Obj("NotEnoughPP", topObject.transform).AddComponent<Animator>();
        top.extraPP = Label("ExtraPP", topObject.transform, "");
        // The Animator goes on the same object as the ExtraPP Text, so animating it affects that
        // label directly.
        top.extraPPAnimator = top.extraPP.gameObject.AddComponent<Animator>();

        top.gameWon = Obj("GameWon", topObject.transform, false);
        Caption("GameWonText", top.gameWon.transform, 111);
        top.gameLost = Obj("GameLost", topObject.transform, false);
        Caption("GameLostText", top.gameLost.transform, 112);

        // The status panel: the level's record, its number and its power points. The same three
        // icons show the points made in the pause panel after a win.
        GameObject status = Obj("StatusPanel", topObject.transform);
        StatusPanelControl statusControl = status.AddComponent<StatusPanelControl>();
        top.status01 = Obj("Status01", status.transform).AddComponent<Image>();
        top.status02 = Obj("Status02", status.transform).AddComponent<Image>();
        top.status03 = Obj("Status03", status.transform).AddComponent<Image>();
        // The same three Image instances are stored in both UITop and StatusPanelControl, so a
        // change made through either one shows in the other.
        statusControl.status01 = top.status01;
        statusControl.status02 = top.status02;
        statusControl.status03 = top.status03;
        statusControl.record = Label("Record", status.transform, "");
        statusControl.level = Label("Level", status.transform, "");

        // The watts counter of the level.
        GameObject watts = Obj("WattsCounter", topObject.transform);
        WattsControl wattsControl = watts.AddComponent<WattsControl>();
        // The counter's Text sits on the WattsControl's own object, not on a child.
        wattsControl.text = watts.AddComponent<Text>();
        return top;
    }

    static UIEnergyBlock BuildEnergyBlock(Transform parent)
    {
        UIEnergyBlock panel = new UIEnergyBlock();
        panel.panel = Obj("EnergyBlockPanel", parent, false);
        panel.panelAnimator = panel.panel.AddComponent<Animator>();
        panel.raycaster = panel.panel.AddComponent<GraphicRaycaster>();
        // The energy-block panel starts inactive and with its raycaster disabled.
        panel.raycaster.enabled = false;
        Caption("Title", panel.panel.transform, 79);
        Caption("Info", panel.panel.transform, 191);
        panel.closeButton = Btn("CloseButton", panel.panel.transform, null, 188);
        panel.addButton = Btn("AddButton", panel.panel.transform, null, 187);
        return panel;
    }

    static UIPausePanel BuildPause(Transform parent)
    {
        UIPausePanel pause = new UIPausePanel();
        pause.panel = Obj("PausePanel", parent, false);
        pause.panelAnimator = pause.panel.AddComponent<Animator>();
        pause.raycaster = pause.panel.AddComponent<GraphicRaycaster>();
        Transform t = pause.panel.transform;
        pause.blackImage = Obj("BlackImage", t).AddComponent<Animator>();
        pause.closeButton = Btn("CloseButton", t, null, 0);
        pause.mapButton = Btn("MapButton", t, null, 0);
        pause.storeButton = Btn("StoreButton", t, null, 0);
        // Retry and Next are not kept in UIPausePanel; click can still reach them by their object
        // names.
        Btn("RetryButton", t, null, 109);
        // "Next" stays covered until the level is won (OpenPausePanel hides the cover then).
        Btn("NextButton", t, null, 110);
        // NextBlocked is created active, so the Next button is covered from the moment the scene
        // is built.
        pause.blocked = Obj("NextBlocked", t);
        pause.watts = Label("Watts", t, "");
        pause.points = Label("Points", t, "");
        // Only the normal battery face starts active; the happy and sad faces are hidden.
        pause.batteryNormal = Obj("BatteryNormal", t);
        pause.batteryHappy = Obj("BatteryHappy", t, false);
        pause.batterySad = Obj("BatterySad", t, false);
        return pause;
    }

    static UIPausePanelBottom BuildPauseBottom(Transform parent)
    {
        UIPausePanelBottom bottom = new UIPausePanelBottom();
        bottom.panel = Obj("PauseBottomPanel", parent, false);
        bottom.panelAnimator = bottom.panel.AddComponent<Animator>();
        bottom.raycaster = bottom.panel.AddComponent<GraphicRaycaster>();
        bottom.raycaster.enabled = false;
        Transform t = bottom.panel.transform;
        bottom.pauseText = Label("PauseText", t, "");
        // UILanguage.ID135 is passed as a method group and called only when a save exists, so
        // building the scene before a save exists never calls into the language strings.
        bottom.music = Label("MusicLabel", t, Say(UILanguage.ID135, "Music:"));
        bottom.musicButton = Label("MusicButton", t, "");
        bottom.musicVolume = Label("MusicVolume", t, "");
        bottom.SFX = Label("SFXLabel", t, Say(UILanguage.ID136, "SFX:"));
        bottom.SFXButton = Label("SFXButton", t, "");
        bottom.SFXVolume = Label("SFXVolume", t, "");
        return bottom;
    }

    static UIStore BuildStore(Transform parent)
    {
        UIStore store = new UIStore();
        store.panel = Obj("StorePanel", parent, false);
        store.panelAnimator = store.panel.AddComponent<Animator>();
        store.raycaster = store.panel.AddComponent<GraphicRaycaster>();
        Transform t = store.panel.transform;
        Caption("Title", t, 3);
        store.blackImage = Obj("BlackImage", t).AddComponent<Animator>();
        store.closeButton = Btn("CloseButton", t, null, 0);
        // The close button's Button component starts disabled. Click refuses a receiver whose
        // Button is disabled, so its handler cannot run through click until the game enables it.
        store.closeButton.enabled = false;
        // Only the button's GameObject is kept, because the store shows or hides the whole object.
        store.premiumButton = Btn("PremiumButton", t, null, 8).gameObject;
        store.premiumBought = Obj("PremiumBought", t, false);
        Caption("PremiumBoughtText", store.premiumBought.transform, 7);
        store.subscriptionButton = Btn("SubscriptionButton", t, null, 11).gameObject;
        store.subscriptionBought = Obj("SubscriptionBought", t, false);
        // This Text has no UILanguage, so it stays empty until the game writes to it.
        store.subscriptionBought.AddComponent<Text>();
        // The buy buttons are not referenced by UIStore; their captions come from the language
        // ids.
        Btn("Buy50PPButton", t, null, 14);
        Btn("Buy150PPButton", t, null, 16);
        return store;
    }

    static UILoadingStore BuildLoadingStore(Transform parent)
    {
        UILoadingStore loading = new UILoadingStore();
        loading.panel = Obj("LoadingStorePanel", parent, false);
        loading.panelAnimator = loading.panel.AddComponent<Animator>();
        Transform t = loading.panel.transform;
        // The same close-button setup appears in the restore-lives and confirm panels: caption id
        // 188, with the Button disabled.
        loading.closeButton = Btn("CloseButton", t, null, 188);
        loading.closeButton.enabled = false;
        loading.loading = Obj("Loading", t);
        Caption("LoadingText", loading.loading.transform, 62);
        loading.success = Obj("Success", t, false);
        Caption("SuccessText", loading.success.transform, 65);
        loading.error = Obj("Error", t, false);
        Caption("ErrorTitle", loading.error.transform, 63);
        Caption("ErrorText", loading.error.transform, 64);
        return loading;
    }

    static UIRestoreLives BuildRestoreLives(Transform parent)
    {
        UIRestoreLives restore = new UIRestoreLives();
        restore.panel = Obj("RestoreLivesPanel", parent, false);
        restore.panelAnimator = restore.panel.AddComponent<Animator>();
        Transform t = restore.panel.transform;
        Caption("Title", t, 43);
        Caption("Question", t, 44);
        Caption("Cost", t, 45);
        Btn("RestoreButton", t, null, 46);
        restore.closeButton = Btn("CloseButton", t, null, 188);
        restore.closeButton.enabled = false;
        return restore;
    }

    static UIConfirm BuildConfirm(Transform parent)
    {
        UIConfirm confirm = new UIConfirm();
        confirm.panel = Obj("ConfirmPanel", parent, false);
        confirm.panelAnimator = confirm.panel.AddComponent<Animator>();
        confirm.raycaster = confirm.panel.AddComponent<GraphicRaycaster>();
        Transform t = confirm.panel.transform;
        confirm.blackImage = Obj("BlackImage", t).AddComponent<Animator>();
        Caption("Title", t, 80);
        Caption("Warning", t, 81);
        confirm.confirmButton = Btn("ConfirmButton", t, null, 82);
        confirm.closeButton = Btn("CloseButton", t, null, 188);
        confirm.closeButton.enabled = false;
        return confirm;
    }

    static UIEnergyBlockBottom BuildEnergyBlockBottom(Transform parent)
    {
        UIEnergyBlockBottom bottom = new UIEnergyBlockBottom();
        bottom.panel = Obj("EnergyBlockBottomPanel", parent, false);
        bottom.panelAnimator = bottom.panel.AddComponent<Animator>();
        Caption("Hint", bottom.panel.transform, 189);
        return bottom;
    }

    #region Helpers

    /// <summary>
    /// A label text in the saved language (the game's own string), English before a save exists.
    /// </summary>
    static string Say(System.Func<string> caption, string english)
    {
        // Checking for null first means the delegate is never called before SaveManager.save has
        // been loaded.
        return SaveManager.save != null ? caption() : english;
    }

    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        // SetParent with false keeps the new object's local position at zero, so each child sits
        // at its parent's origin.
        if (parent != null) { go.transform.SetParent(parent, false); }
        // The object is deactivated after parenting, so it stays inactive under any parent.
        // ActiveComponents and show skip it until it is activated.
        if (!active) { go.SetActive(false); }
        return go;
    }

    static Text Label(string name, Transform parent, string text)
    {
        GameObject go = Obj(name, parent);
        Text label = go.AddComponent<Text>();
        // An empty string here means show prints nothing for the label, because it skips texts
        // that are empty.
        label.text = text;
        return label;
    }

    /// <summary>
    /// A fixed caption: a Text the game's UILanguage fills in the player's language at Start.
    /// </summary>
    static Text Caption(string name, Transform parent, int languageId)
    {
        // The text starts empty, so a caption stays hidden in show until UILanguage has filled it
        // in.
        Text label = Label(name, parent, "");
        label.gameObject.AddComponent<UILanguage>().id = languageId;
        return label;
    }

    /// <summary>
    /// A button with an Image, and a caption child when languageId is not 0.
    /// </summary>
    static Button Btn(string name, Transform parent, string text, int languageId)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        // languageId takes priority over text. Every call in this file passes null text, so each
        // button gets either a language caption or no child at all.
        if (languageId != 0) { Caption("Text", go.transform, languageId); }
        else if (text != null) { Label("Text", go.transform, text); }
        return button;
    }

    #endregion
}
