/*
 * Owns the game's music and sound effect sources as a single manager that lasts across scenes.
 * UpdateVolumes copies the saved music and SFX volumes onto the sources. UpdateMusicStatus picks
 * the music track from the active scene's name and the saved musicOn flag. Every effect method
 * plays its source only while the saved SFXOn flag is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicManager : MonoBehaviour
{
    public static MusicManager instance;

    [Header("Musics")]
    public AudioSource music1;
    public AudioSource music2;

    [Header("SFX")]
    public AudioSource swipe;
    public AudioSource depleating;
    public AudioSource gear;
    public AudioSource lightingUp;
    public AudioSource button;
    public AudioSource terminalOn;
    public AudioSource loose;
    public AudioSource achievement;
    public AudioSource colision;
    public AudioSource buyPP;
    public AudioSource pause;
    public AudioSource faserHitting;
    public AudioSource faserOff;
    public AudioSource faserOn;
    public AudioSource loadingIn;
    public AudioSource loadingOut;

    #region Start

    /// <summary>
    /// The first instance persists across scene loads; any later copy destroys its own GameObject
    /// and leaves the original as instance.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != this) { Destroy(gameObject); }
    }

    #endregion

    #region Trigger Functions

    /// <summary>
    /// Both music sources take musicVolume and all sixteen effect sources take SFXVolume. Values
    /// are read from SaveManager.save, so it must be loaded first.
    /// </summary>
    public void UpdateVolumes()
    {
        instance.music1.volume = SaveManager.save.musicVolume;
        instance.music2.volume = SaveManager.save.musicVolume;

        instance.swipe.volume = SaveManager.save.SFXVolume;
        instance.depleating.volume = SaveManager.save.SFXVolume;
        instance.gear.volume = SaveManager.save.SFXVolume;
        instance.lightingUp.volume = SaveManager.save.SFXVolume;
        instance.button.volume = SaveManager.save.SFXVolume;
        instance.terminalOn.volume = SaveManager.save.SFXVolume;
        instance.loose.volume = SaveManager.save.SFXVolume;
        instance.achievement.volume = SaveManager.save.SFXVolume;
        instance.colision.volume = SaveManager.save.SFXVolume;
        instance.buyPP.volume = SaveManager.save.SFXVolume;
        instance.pause.volume = SaveManager.save.SFXVolume;
        instance.faserHitting.volume = SaveManager.save.SFXVolume;
        instance.faserOff.volume = SaveManager.save.SFXVolume;
        instance.faserOn.volume = SaveManager.save.SFXVolume;
        instance.loadingIn.volume = SaveManager.save.SFXVolume;
        instance.loadingOut.volume = SaveManager.save.SFXVolume;
    }

    /// <summary>
    /// MainMenu and MapMenu use music1 and InGame uses music2, stopping the other track; any other
    /// scene leaves both untouched.
    /// </summary>
    public void UpdateMusicStatus()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu" || SceneManager.GetActiveScene().name == "MapMenu")
        {
            if (SaveManager.save.musicOn) { PlayMusic1(); StopMusic2(); }
            else { StopMusic1(); StopMusic2(); }
        }
        if(SceneManager.GetActiveScene().name == "InGame")
        {
            if (SaveManager.save.musicOn) { PlayMusic2(); StopMusic1(); }
            else { StopMusic1(); StopMusic2(); }
        }
    }

    /// <summary>
    /// The isPlaying check keeps a running track going rather than restarting it when the status is
    /// refreshed.
    /// </summary>
    public void PlayMusic1()
    {
        if (!music1.isPlaying) { music1.Play(); }
    }
    public void StopMusic1()
    {
        music1.Stop();
    }

    public void PlayMusic2()
    {
        if (!music2.isPlaying) { music2.Play(); }
	}
    public void StopMusic2()
    {
        music2.Stop();
    }

    /// <summary>
    /// The effect methods have no isPlaying check, so each call restarts the clip.
    /// </summary>
    public void PlaySwipe()
    {
        if (SaveManager.save.SFXOn) { swipe.Play(); }
    }

    public void PlayDepleating()
    {
        if (SaveManager.save.SFXOn) { depleating.Play(); }
    }

    public void PlayGear()
    {
        if (SaveManager.save.SFXOn) { gear.Play(); }
    }

    public void PlayLightingUp()
    {
        if (SaveManager.save.SFXOn) { lightingUp.Play(); }
    }

    public void PlayButton()
    {
        if (SaveManager.save.SFXOn) { button.Play(); }
    }

    public void PlayTerminalOn()
    {
        if (SaveManager.save.SFXOn) { terminalOn.Play(); }
    }

    public void PlayLoose()
    {
        if (SaveManager.save.SFXOn) { loose.Play(); }
    }

    public void PlayAchievement()
    {
        if (SaveManager.save.SFXOn) { achievement.Play(); }
    }

    public void PlayColision()
    {
        if (SaveManager.save.SFXOn) { colision.Play(); }
    }

    public void PlayBuyPP()
    {
        if (SaveManager.save.SFXOn) { buyPP.Play(); }
    }

    public void PlayPause()
    {
        if (SaveManager.save.SFXOn) { pause.Play(); }
    }

    public void PlayFaserHit()
    {
        if (SaveManager.save.SFXOn) { faserHitting.Play(); }
    }

    public void PlayFaserOff()
    {
        if (SaveManager.save.SFXOn) { faserOff.Play(); }
    }

    public void PlayFaserOn()
    {
        if (SaveManager.save.SFXOn) { faserOn.Play(); }
    }

    public void PlayLoadingIn()
    {
        if (SaveManager.save.SFXOn) { loadingIn.Play(); }
    }

    public void PlayLoadingOut()
    {
        if (SaveManager.save.SFXOn) { loadingOut.Play(); }
    }
    #endregion
}
