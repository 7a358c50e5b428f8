using System.Collections;
using RenreVex.UI.MapMenu;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Persistent singleton that loads every scene behind the loading screen and then starts what the
/// new scene needs, since the scenes' own scripts wait to be started: the map menu's managers and
/// prompts, the board of the level, and the music of each scene. Only one load runs at a time; a
/// request made while one runs is ignored.
/// </summary>
public class SceneControl : MonoBehaviour
{
    public static SceneControl instance;

    /// <summary>
    /// True from a load request until the loading screen has slid out.
    /// </summary>
    static bool loading;

    void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != this) { Destroy(gameObject); }
    }

    void Start()
    {
        // The first scene is opened by the engine, not by LoadWrapper, so its start-up runs here,
        // once every object of it has woken (and SaveManager has loaded the save).
        if (instance == this)
        {
            StartCoroutine(StartFirstScene());
        }
    }

    IEnumerator StartFirstScene()
    {
        string scene = SceneManager.GetActiveScene().name;
        yield return StartUp(scene);
        Prompts(scene);
    }

    #region Loading

    public static void LoadWrapper(string scene)
    {
        if (loading) { return; }
        loading = true;
        instance.StartCoroutine(instance.Load(scene));
    }

    /// <summary>
    /// Slides the loading screen in, loads the scene, runs its start-up while still covered,
    /// slides out, then opens the scene's prompts.
    /// </summary>
    IEnumerator Load(string scene)
    {
        yield return LoadingScreen.SlideIn();

        Leave(SceneManager.GetActiveScene().name);

        AsyncOperation operation = SceneManager.LoadSceneAsync(scene);
        do { yield return null; } while (!operation.isDone);
        // The scene's own coroutines (started in Awake) take their first step before the start-up
        // hides anything; this coroutine may resume before them in the first frame.
        yield return null;
        yield return null;

        yield return StartUp(scene);

        yield return LoadingScreen.SlideOut();
        loading = false;

        Prompts(scene);
    }

    /// <summary>
    /// Stops the loops that a scene started on persistent objects and that would outlive it.
    /// </summary>
    static void Leave(string scene)
    {
        if (scene == "MapMenu")
        {
            // UpdateMapButtons re-queues itself on GeneralManager for good; the buttons it walks go
            // with the scene, and the next map visit starts a fresh loop.
            if (GeneralManager.instance != null) { GeneralManager.instance.StopAllCoroutines(); }
        }
        if (scene == "InGame")
        {
            // The floor colours walk MapManager's floors, which go with the scene.
            if (FloorColorManager.instance != null) { FloorColorManager.StopFloors(); }
        }
    }

    /// <summary>
    /// What a scene needs before it is shown. Nothing else in the scenes calls these.
    /// </summary>
    static IEnumerator StartUp(string scene)
    {
        MusicManager.instance.UpdateVolumes();
        MusicManager.instance.UpdateMusicStatus();

        if (scene == "MapMenu")
        {
            // MapMenuAwake first: it gathers the tagged buttons, images and labels the rest use.
            GeneralManager.MapMenuAwake();
            GeneralManager.StartUpdateMapMenuPosition();
            GeneralManager.StartUpdateMapButtons();
            GeneralManager.UpdateChargeAndPP(0);
            LivesControl.CheckDirtyLives();
            AchievementsManager.CheckAchievements();
        }

        if (scene == "InGame")
        {
            // Runs on MapManager, like the coroutines MountMap starts itself, and is waited for so
            // the loading screen leaves only once the board is built.
            yield return MapManager.instance.StartCoroutine(MapManager.MountMap());

            // The board's floors exist only now. Restarting (rather than only starting) keeps a
            // single colour loop whether FloorColorManager already started one itself or not.
            if (FloorColorManager.instance != null)
            {
                FloorColorManager.StopFloors();
                FloorColorManager.StartFloors();
            }

            if (RandomAdsControl.instance != null) { RandomAdsControl.instance.ShowAdsInGameTest(); }
        }
    }

    /// <summary>
    /// Pop-ups a scene opens once it is visible.
    /// </summary>
    static void Prompts(string scene)
    {
        if (scene == "MapMenu")
        {
            LoginDateManager.CheckLoginPPWrapper();
            RandomAdsControl.ShouldShowAds();

            // Cloud save is offered once (MapMenuUI.CloseCloudSave sets cloudSaveAsked), only while
            // the settings' Google Play switch is on and cloud save is not on yet.
            if (!SaveManager.save.cloudSaveAsked && SaveManager.save.canAskAboutCloudSave && !SaveManager.save.cloudSave)
            {
                MapMenuUI.instance.OpenCloudSaveWrapper();
            }
        }
    }

    #endregion

    #region Intro

    /// <summary>
    /// Covers the intro with blackBackground and stops it, then reloads the main menu. With
    /// GeneralManager.loadedIntro set, IntroAnimation.Start plays ShortIntroSequence, which leaves
    /// the menu in the state the full intro ends in (and shows the privacy notice if still due).
    /// Ignored while a load runs.
    /// </summary>
    public static void SkipIntroWrapper(Animator blackBackground)
    {
        if (loading) { return; }
        loading = true;
        instance.StartCoroutine(instance.SkipIntro(blackBackground));
    }

    IEnumerator SkipIntro(Animator blackBackground)
    {
        blackBackground.SetTrigger("FullFadeIn");
        IntroAnimation.instance.StopAllCoroutines();
        GeneralManager.loadedIntro = true;

        // Lets the fade to black finish before the scene goes.
        yield return new WaitForSeconds(1f);

        string scene = SceneManager.GetActiveScene().name;
        AsyncOperation operation = SceneManager.LoadSceneAsync(scene);
        do { yield return null; } while (!operation.isDone);

        yield return StartUp(scene);
        loading = false;
    }

    #endregion
}
