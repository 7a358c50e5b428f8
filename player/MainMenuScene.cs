// The "MainMenu" scene: the intro, the main menu, settings and credits, as its scene file would
// have them (the game's components, their inspector values and the objects they point at).
using RenreVex.UI.MapMenu;
using RenreVex.UI.MainMenu;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers a builder for the "MainMenu" scene with EngineHost. Build first calls
/// Persistent.Build, then makes a tagged main camera and a canvas that carries the menu components,
/// and creates animated panels, buttons and texts whose references it stores in IntroAnimation's
/// and MainMenuUI's fields. A single UISettings object gathers texts from both the settings panel
/// and the credits panel. Each of the five coloured menu batteries gets a Mask image that starts
/// disabled and is added to LoadMaskOnUI's list of images.
/// </summary>
static class MainMenuScene
{
    public static void Register()
    {
        // Nothing is built here; EngineHost keeps Build under the name "MainMenu".
        EngineHost.RegisterScene("MainMenu", Build);
    }

    static void Build()
    {
        Persistent.Build();

        // The camera is tagged "MainCamera".
        var camera = Make.Obj("Main Camera", null, false, "MainCamera");
        camera.AddComponent<Camera>();

        var canvas = Make.Obj("MainMenuCanvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<GraphicRaycaster>();
        canvas.AddComponent<UIFunctions>();
        canvas.AddComponent<CheatManager>();
        var ui = canvas.AddComponent<MainMenuUI>();
        var intro = canvas.AddComponent<IntroAnimation>();

        // The menus fade in and out by their animators; their objects stay active.
        var main = Make.Anim(canvas, "MainMenu");
        // IntroAnimation's menu fields hold the Animators returned by Make.Anim, not the panel
        // objects.
        intro.mainMenu = main;
        Make.Button(main.gameObject, "Play");
        Make.Button(main.gameObject, "Settings");
        Make.Button(main.gameObject, "Credits");
        Make.Button(main.gameObject, "Rate", 1);
        Make.Text(main.gameObject, "RateText", "", 2);

        var settings = Make.Anim(canvas, "SettingsMenu");
        intro.settingsMenu = settings;
        // UISettings is created with new rather than added as a component, and its fields are
        // filled one by one from the panels made below.
        var s = new UISettings();
        GameObject sp = settings.gameObject;
        s.textTitle = Make.Text(sp, "Title", "Settings", 88);
        s.textMusicTitle = Make.Text(sp, "MusicTitle", "Music", 89);
        s.textSound = Make.Text(sp, "Music", "On");
        s.textMusicVolume = Make.Text(sp, "MusicVolume", "Medium");
        s.textSFXTitle = Make.Text(sp, "SFXTitle", "Sound effects", 90);
        s.textSFX = Make.Text(sp, "SFX", "On");
        s.textSFXVolume = Make.Text(sp, "SFXVolume", "Medium");
        s.textSpeedTitle = Make.Text(sp, "SpeedTitle", "Speed", 91);
        s.textSpeed = Make.Text(sp, "Speed", "Normal");
        s.textLanguage = Make.Text(sp, "Language", "Language");
        s.textButtonLanguage = Make.Text(sp, "LanguageButton", "English");
        s.textGooglePlayTitle = Make.Text(sp, "GooglePlayTitle", "Play Games");
        s.textGooglePlay = Make.Text(sp, "GooglePlay", "On");
        s.textCodeTitle = Make.Text(sp, "CodeTitle", "Promo code", 92);
        s.textInputHolder = Make.Text(sp, "CodePlaceholder", "Enter code", 93);
        s.textCode = Make.Text(sp, "Code", "");
        s.textCodeAccepted = Make.Text(sp, "CodeAccepted", "");
        s.buttonSubmit = Make.Button(sp, "Submit");
        ui.settings = s;

        var credits = Make.Anim(canvas, "CreditsMenu");
        intro.creditsMenu = credits;
        GameObject cp = credits.gameObject;
        // The credits texts are stored on the same UISettings object used for the settings panel.
        s.textArtist = Make.Text(cp, "Artist", "Artist", 83);
        s.textProgrammer = Make.Text(cp, "Programmer", "Programmer", 84);
        s.textVersion = Make.Text(cp, "VersionTitle", "Version", 85);
        // The version text starts as "0.0" and gets an AppVersion component; no reference to it is
        // kept.
        Make.Text(cp, "Version", "0.0").gameObject.AddComponent<AppVersion>();
        s.textMusic = Make.Text(cp, "MusicCredit", "Music", 87);

        // The main menu batteries wear the chosen masks.
        var masks = canvas.AddComponent<LoadMaskOnUI>();
        masks.runIE = true;
        // The returned Animators go into IntroAnimation's battery fields, and each battery's mask
        // goes into the shared masks list.
        intro.mainBatteryBlue = MainBattery(canvas, "Blue", masks);
        intro.mainBatteryRed = MainBattery(canvas, "Red", masks);
        intro.mainBatteryPurple = MainBattery(canvas, "Purple", masks);
        intro.mainBatteryYellow = MainBattery(canvas, "Yellow", masks);
        intro.mainBatteryGreen = MainBattery(canvas, "Green", masks);

        intro.tapToSkipButton = Make.Anim(canvas, "TapToSkip");
        Make.Text(intro.tapToSkipButton.gameObject, "Text", "Tap to skip", 86);

        intro.privacyPolicy = Make.Obj("PrivacyPolicy", canvas, true, null, false);
        Make.Text(intro.privacyPolicy, "Text", "We keep your progress on this device. Read our privacy policy.");
        Make.Button(intro.privacyPolicy, "Accept");

        // Background, intro batteries, rockets, stars, planet...: plain animated images.
        Make.FillAnimators(intro, canvas);
    }

    /// <summary>
    /// Makes an animated battery named after its colour, with a child Mask image.
    /// </summary>
    static Animator MainBattery(GameObject canvas, string colour, LoadMaskOnUI masks)
    {
        var battery = Make.Anim(canvas, "MainBattery" + colour);
        var mask = Make.Image(battery.gameObject, "Mask");
        // The mask starts disabled and is added to masks.images, the list LoadMaskOnUI holds for
        // the menu batteries.
        mask.enabled = false;
        masks.images.Add(mask);
        return battery;
    }
}
