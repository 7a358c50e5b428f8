/*
 * Drives the main menu's animated scene by firing named triggers on many Animators, with timing
 * handled by the Animations helpers. Start plays the full intro while GeneralManager.loadedIntro
 * is false, and that intro sets the flag, so later visits get the short intro. Both intros wait
 * for the save to load, end by fading in mainMenu and may show the privacy policy panel. The two
 * public wrappers swap mainMenu for the credits or settings menu and back, and isRunningAnimation
 * keeps a new swap from starting while one is still running.
 */
using System.Collections;
using RenreVex.Animations;
using UnityEngine;

public class IntroAnimation : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so if more than one instance exists, the last one to wake is kept.
    /// </summary>
    public static IntroAnimation instance;
    /// <summary>
    /// Each Animator is driven only by trigger name, so its controller must define the triggers its
    /// sequence sets; the intro sequences destroy several of these objects.
    /// </summary>
    public Animator background, 
                    batteryBlue, 
                    batteryRed, 
                    batteryPurple, 
                    batteryYellow,
                    batteryGreen,
                    acumulators,
                    mask,
                    grid,
                    stars,
                    planet,
                    moon,
                    lightBase,
                    lightEffect1,
                    lightEffect2,
                    rocket1,
                    rocket2,
                    rocket3,
                    rocket4,
                    rocket5,
                    mainBatteryBlue,
                    mainBatteryRed,
                    mainBatteryYellow,
                    mainBatteryGreen,
                    mainBatteryPurple,
                    mainMenu,
                    creditsMenu,
                    settingsMenu,
                    tapToSkipButton;

    public GameObject privacyPolicy;

    /// <summary>
    /// True while a menu swap runs; both wrappers return at once while it is set, so a tap during a
    /// swap is dropped rather than queued.
    /// </summary>
    private bool isRunningAnimation;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        GeneralManager.loadedMainMenu = true;

        // The full intro sets loadedIntro itself, so any later Start in this scene plays the short
        // intro.
        if (!GeneralManager.loadedIntro)
        {
            StartCoroutine(IntroSequence());
        }
        else
        {
            StartCoroutine(ShortIntroSequence());
        }
    }

    /// <summary>
    /// Only "creditsMenu" and "settingsMenu" start anything; any other string, null included, does
    /// nothing. load names the menu that takes mainMenu's place.
    /// </summary>
    public void RunExitSequenceWrapper(string load)
    {
        if (isRunningAnimation)
        {
            return;
        }

        if (load == "creditsMenu")
        {
            StartCoroutine(RunExitSequence(creditsMenu, mainMenu));
        }

        if (load == "settingsMenu")
        {
            StartCoroutine(RunExitSequence(settingsMenu, mainMenu));
        }
    }

    /// <summary>
    /// Reverse of RunExitSequenceWrapper: unload names the open menu that fades out before mainMenu
    /// returns; other strings are ignored.
    /// </summary>
    public void RunInSequeceWrapper(string unload)
    {
        if (isRunningAnimation)
        {
            return;
        }

        if (unload == "creditsMenu")
        {
            StartCoroutine(RunInSequece(mainMenu, creditsMenu));
        }

        if (unload == "settingsMenu")
        {
            StartCoroutine(RunInSequece(mainMenu, settingsMenu));
        }
    }

    /// <summary>
    /// Each RunAsync call starts its own coroutine and returns after one frame, so delays count
    /// from when each call starts and are not chained: mainBatteryRed starts a frame after blue and
    /// waits 0.05 s, so it fires before blue's 0.1 s.
    /// </summary>
    private IEnumerator RunExitSequence(Animator load, Animator unload)
    {
        isRunningAnimation = true;

        // Mutex process as we have a lot of weird problems finding a good way to share
        // a single animator between a bunch of button on the UI.

        // Deactivate UI
        yield return Animations.RunAsync(this, unload, "FadeOut");

        // Deactivate batteries
        yield return Animations.RunAsync(this, mainBatteryBlue, "Out", 0.1f);
        yield return Animations.RunAsync(this, mainBatteryRed, "Out", 0.05f);
        yield return Animations.RunAsync(this, mainBatteryYellow, "Out", 0.05f);
        yield return Animations.RunAsync(this, mainBatteryGreen, "Out");
        yield return Animations.RunAsync(this, mainBatteryPurple, "Out");

        // Deactivate rockets
        yield return Animations.RunAsync(this, rocket1, "Out");
        yield return Animations.RunAsync(this, rocket2, "Out");
        yield return Animations.RunAsync(this, rocket3, "Out");
        yield return Animations.RunAsync(this, rocket4, "Out");
        yield return Animations.RunAsync(this, rocket5, "Out");

        // Run animator
        yield return Animations.RunAsync(this, load, "FadeIn", 0.5f);
        // Checks mainMenu's base layer once per frame after at least one frame, ending as soon as
        // it is not in the CanvasFadeOut state.
        do
        {
            yield return null;
        }
        while (mainMenu.GetCurrentAnimatorStateInfo(0).IsName("CanvasFadeOut"));

        isRunningAnimation = false;

        MainMenuUI.instance.UpdateStatus();
    }

    /// <summary>
    /// Same timing as the end of the short intro: batteries at 0, 0.2 and 0.4 s, rockets from 0.9
    /// to 1.1 s in 0.05 s steps and the fade-in at 1.5 s. All of these count from nearly the same
    /// moment, because RunAsync does not wait out the delay.
    /// </summary>
    private IEnumerator RunInSequece(Animator load, Animator unload)
    {
        isRunningAnimation = true;

        // Mutex process as we have a lot of weird problems finding a good way to share
        // a single animator between a bunch of button on the UI.

        // Deactivate UI
        yield return Animations.RunAsync(this, unload, "FadeOut");

        // Activate batteries
        yield return Animations.RunAsync(this, mainBatteryBlue, "Run");
        yield return Animations.RunAsync(this, mainBatteryRed, "Run", 0.2f);
        yield return Animations.RunAsync(this, mainBatteryYellow, "Run", 0.2f);
        yield return Animations.RunAsync(this, mainBatteryGreen, "Run", 0.4f);
        yield return Animations.RunAsync(this, mainBatteryPurple, "Run", 0.4f);

        // Activate rockets
        yield return Animations.RunAsync(this, rocket1, "Run", 0.9f);
        yield return Animations.RunAsync(this, rocket2, "Run", 0.95f);
        yield return Animations.RunAsync(this, rocket3, "Run", 1f);
        yield return Animations.RunAsync(this, rocket4, "Run", 1.05f);
        yield return Animations.RunAsync(this, rocket5, "Run", 1.1f);

        // Run animator
        yield return Animations.RunAsync(this, load, "FadeIn", 1.5f);
        do
        {
            yield return null;
        }
        while (load.GetCurrentAnimatorStateInfo(0).IsName("CanvasFadeIn"));

        isRunningAnimation = false;
    }

    /// <summary>
    /// Animations.Run waits out its delay before returning, so those delays add up: 0.5 + 0.75 + 4
    /// × 0.15 + 1.85 + 0.5 + 0.2 + 0.2 = 4.6 s pass before the skip button's trigger. The RunAsync
    /// delays after it count from that point.
    /// </summary>
    private IEnumerator IntroSequence()
    {
        // Polls each frame until the save has loaded, because the end of the sequence reads
        // SaveManager.save.
        do
        {
            yield return null;
        }
        while (!GeneralManager.loadedSave);

        // Set before any animation runs, so returning to this scene partway through the intro
        // still gives the short version.
        GeneralManager.loadedIntro = true;

        yield return Animations.Run(background, "FullFadeOut", 0.5f);
        // The last argument destroys the object that many seconds after its trigger fires, so
        // acumulators and mask are gone 4 s later.
        yield return Animations.Run(acumulators, "Run", 0f, 4f);
        yield return Animations.Run(mask, "Run", 0f, 4f);
        yield return Animations.RunAsync(this, grid, "PartialFadeOut", 2.9f, 1f);
        yield return Animations.Run(batteryBlue, "Run", 0.75f, 1.2f);
        yield return Animations.Run(batteryRed, "Run", 0.15f, 1.2f);
        yield return Animations.Run(batteryPurple, "Run", 0.15f, 1.2f);
        yield return Animations.Run(batteryYellow, "Run", 0.15f, 1.2f);
        yield return Animations.Run(batteryGreen, "Run", 0.15f, 1.2f);
        yield return Animations.Run(stars, "Run", 1.85f);
        yield return Animations.Run(planet, "Run", 0.5f);
        yield return Animations.Run(moon, "Run", 0.2f);
        yield return Animations.Run(lightBase, "Run", 0.2f);
        yield return Animations.Run(lightEffect1, "Run");
        yield return Animations.Run(lightEffect2, "Run");
        yield return Animations.Run(tapToSkipButton, "Run", 0f, 1f);
        yield return Animations.RunAsync(this, mainBatteryBlue, "Run", 0.9f);
        yield return Animations.RunAsync(this, mainBatteryRed, "Run", 1.1f);
        yield return Animations.RunAsync(this, mainBatteryYellow, "Run", 1.1f);
        yield return Animations.RunAsync(this, mainBatteryGreen, "Run", 1.3f);
        yield return Animations.RunAsync(this, mainBatteryPurple, "Run", 1.3f);
        yield return Animations.RunAsync(this, rocket1, "Run", 1.8f);
        yield return Animations.RunAsync(this, rocket2, "Run", 1.85f);
        yield return Animations.RunAsync(this, rocket3, "Run", 1.9f);
        yield return Animations.RunAsync(this, rocket4, "Run", 1.95f);
        yield return Animations.RunAsync(this, rocket5, "Run", 2f);
        yield return Animations.RunAsync(this, mainMenu, "FadeIn", 3f);

        // The panel is only activated here; nothing in this class sets privacePolicyShowed.
        if (!SaveManager.save.privacePolicyShowed)
        {
            privacyPolicy.SetActive(true);
        }

        yield return null;
    }

    private IEnumerator ShortIntroSequence()
    {
        do
        {
            yield return null;
        }
        while (!GeneralManager.loadedSave);

        // Fires with no delay, and the background object is destroyed 2 s later.
        yield return Animations.Run(background, "FullFadeOut", 0f, 2f);

        Destroy(acumulators.gameObject);
        Destroy(mask.gameObject);
        Destroy(grid.gameObject);
        Destroy(batteryBlue.gameObject);
        Destroy(batteryRed.gameObject);
        Destroy(batteryPurple.gameObject);
        Destroy(batteryYellow.gameObject);
        Destroy(batteryGreen.gameObject);
        Destroy(tapToSkipButton.gameObject);

        yield return Animations.Run(stars, "Done");
        yield return Animations.Run(planet, "Done");
        yield return Animations.Run(moon, "Done");
        yield return Animations.Run(lightBase, "Done");
        yield return Animations.Run(lightEffect1, "Done");
        yield return Animations.Run(lightEffect2, "Done");
        // From here the timing matches RunInSequece, except that mainMenu fades in at 2 s instead
        // of 1.5 s.
        yield return Animations.RunAsync(this, mainBatteryBlue, "Run");
        yield return Animations.RunAsync(this, mainBatteryRed, "Run", 0.2f);
        yield return Animations.RunAsync(this, mainBatteryYellow, "Run", 0.2f);
        yield return Animations.RunAsync(this, mainBatteryGreen, "Run", 0.4f);
        yield return Animations.RunAsync(this, mainBatteryPurple, "Run", 0.4f);
        yield return Animations.RunAsync(this, rocket1, "Run", 0.9f);
        yield return Animations.RunAsync(this, rocket2, "Run", 0.95f);
        yield return Animations.RunAsync(this, rocket3, "Run", 1f);
        yield return Animations.RunAsync(this, rocket4, "Run", 1.05f);
        yield return Animations.RunAsync(this, rocket5, "Run", 1.1f);
        yield return Animations.RunAsync(this, mainMenu, "FadeIn", 2f);

        if (!SaveManager.save.privacePolicyShowed)
        {
            privacyPolicy.SetActive(true);
        }

        yield return null;
    }
}
