// The managers that keep across scenes (DontDestroyOnLoad in their own Awake). The first
// MainMenu holds them, as its scene file would; later loads of MainMenu do not build them again.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets up the sprites that the menu scripts load by path, and builds each persistent manager as
/// its own root object with the component and field values it needs. Build skips everything once
/// SaveManager.instance exists, so the managers exist only once however often MainMenu opens. Order
/// matters: SaveManager comes first, and the others follow.
/// </summary>
static class Persistent
{
    /// <summary>
    /// Blue, red, purple, yellow, green: the same order as the B/R/P/Y/G colour letters in Codes.
    /// The loading-battery art is added in this order.
    /// </summary>
    public static readonly string[] BatteryColours = { "Blue", "Red", "Purple", "Yellow", "Green" };

    /// <summary>Resources the menu scripts load by path (MapButtons, StatusPanelControl, InGameUIManager).</summary>
    public static void RegisterResources()
    {
        Make.Sprite("Sprites/MapButtonReleased");
        Make.Sprite("Sprites/PowerPointFull");
        Make.Sprite("Sprites/PowerPointEmpty");
        Make.Sprite("Sprites/PowerPointFullLight");
        // Registers one background per map image, numbered from 1 to MapMenuScene.Images
        // inclusive.
        for (int i = 1; i <= MapMenuScene.Images; i++) Make.Sprite("MapMenu/Background" + i);
    }

    public static void Build()
    {
        // SaveManager serves as the marker that everything below was already built.
        if (SaveManager.instance != null) return;

        // First, so the save is loaded before the others wake.
        Make.Obj("SaveManager", null, false).AddComponent<SaveManager>();
        Make.Obj("GeneralManager", null, false).AddComponent<GeneralManager>();
        Make.Obj("SceneControl", null, false).AddComponent<SceneControl>();
        Make.Obj("LivesControl", null, false).AddComponent<LivesControl>().delta = 30f;
        Make.Obj("FaseControl", null, false).AddComponent<FaseControl>().fases = InGameScene.Fases();
        Make.Obj("GooglePlayManager", null, false).AddComponent<GooglePlayManager>();
        Make.Obj("StoreManager", null, false).AddComponent<StoreManager>();

        var masks = Make.Obj("MaskManager", null, false).AddComponent<MaskManager>();
        // Index 0 is the free "No mask" entry, with no sprite, matching GameData's always-owned
        // mask 0.
        masks.masks = new List<Masks> { new Masks { mask = null, price = 0, name = "No mask" } };
        // Adds masks 1 to 46, for 47 entries in all, which matches GameData's mask count. The
        // price grows by 5 per index: mask 1 costs 15 and mask 46 costs 240.
        for (int i = 1; i < 47; i++)
        {
            masks.masks.Add(new Masks { mask = Make.Art("Mask " + i), price = 10 + 5 * i, name = "Mask " + i });
        }

        var music = Make.Obj("MusicManager", null, false);
        // Every sound gets its own AudioSource on this one object, so the sounds can play at the
        // same time.
        var mm = music.AddComponent<MusicManager>();
        mm.music1 = music.AddComponent<AudioSource>();
        mm.music2 = music.AddComponent<AudioSource>();
        mm.swipe = music.AddComponent<AudioSource>();
        mm.depleating = music.AddComponent<AudioSource>();
        mm.gear = music.AddComponent<AudioSource>();
        mm.lightingUp = music.AddComponent<AudioSource>();
        mm.button = music.AddComponent<AudioSource>();
        mm.terminalOn = music.AddComponent<AudioSource>();
        mm.loose = music.AddComponent<AudioSource>();
        mm.achievement = music.AddComponent<AudioSource>();
        mm.colision = music.AddComponent<AudioSource>();
        mm.buyPP = music.AddComponent<AudioSource>();
        mm.pause = music.AddComponent<AudioSource>();
        mm.faserHitting = music.AddComponent<AudioSource>();
        mm.faserOff = music.AddComponent<AudioSource>();
        mm.faserOn = music.AddComponent<AudioSource>();
        mm.loadingIn = music.AddComponent<AudioSource>();
        mm.loadingOut = music.AddComponent<AudioSource>();

        // The loading screen: InGameUIManager finds it by its tag while it covers the load.
        var loading = Make.Obj("LoadingScreen", null, true, "LoadingPanel");
        loading.AddComponent<Canvas>();
        var ls = loading.AddComponent<LoadingScreen>();
        ls.animator = loading.AddComponent<Animator>();
        ls.battery = Make.Image(loading, "Battery");
        // Fills ls.batteries in BatteryColours order.
        foreach (string colour in BatteryColours) ls.batteries.Add(Make.Art("Loading battery " + colour));
        Make.Text(loading, "LoadingText", "Loading", 54);
    }
}
