/*
 * Drives the main menu settings screen. Each Switch method flips or cycles one persisted setting
 * in SaveManager.save and saves it, then calls UpdateStatus, which redraws every label from the
 * saved values in the current UILanguage. The sound toggles also ask MusicManager to refresh
 * playback, and the volume cycles push the new level onto MusicManager's audio sources before
 * saving. Awake publishes the component through a static instance, and UISettings holds the
 * inspector-assigned references that UpdateStatus writes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable so its references can be assigned in the inspector under MainMenuUI.settings.
/// UpdateStatus writes every field here except textCode, so each of those must be assigned or the
/// redraw fails.
/// </summary>
[System.Serializable]
public class UISettings
{
    public Text textSound;
    public Text textSFX;
    public Text textSpeed;
    public Text textGooglePlay;
    public Text textMusicVolume;
    public Text textSFXVolume;
    public Text textArtist;
    public Text textProgrammer;
    public Text textVersion;
    public Text textMusic;
    public Text textCode;
    public Text textCodeAccepted;
    public Button buttonSubmit;
    public Text textLanguage;
    public Text textButtonLanguage;
    public Text textTitle;
    public Text textMusicTitle;
    public Text textSFXTitle;
    public Text textSpeedTitle;
    public Text textCodeTitle;
    public Text textInputHolder;
    public Text textGooglePlayTitle;
}

public class MainMenuUI : MonoBehaviour
{

    /// <summary>
    /// Only assigned in Awake, so it stays null until this component has awoken.
    /// </summary>
    public static MainMenuUI instance;

    //settings holder
    public UISettings settings;

    void Awake()
    {
        instance = this;
    }

    //Updates settings Text (ON/OFF) make some else
    public void UpdateStatus()
    {
        if(SaveManager.save.musicOn)
        {
            settings.textSound.text = UILanguage.ID115();
        }
        else
        {
            settings.textSound.text = UILanguage.ID116();
        }

        if(SaveManager.save.SFXOn)
        {
            settings.textSFX.text = UILanguage.ID115();
        }
        else
        {
            settings.textSFX.text = UILanguage.ID116();
        }

        switch(SaveManager.save.gameSpeed)
        {
            case 0:
                settings.textSpeed.text = UILanguage.ID117();
                break;
            case 1:
                settings.textSpeed.text = UILanguage.ID118();
                break;
            case 2:
                settings.textSpeed.text = UILanguage.ID119();
                break;
        }
        // Exact float equality works here because the Switch volume methods assign these same
        // literals, so for example a saved 0.33f matches and shows ID196.
        if(SaveManager.save.musicVolume == 0.1f)
        {
            settings.textMusicVolume.text = UILanguage.ID197();
        }
        if(SaveManager.save.musicVolume == 0.33f)
        {
            settings.textMusicVolume.text = UILanguage.ID196();
        }
        if(SaveManager.save.musicVolume == 0.5f)
        {
            settings.textMusicVolume.text = UILanguage.ID195();
        }

        if(SaveManager.save.SFXVolume == 0.1f)
        {
            settings.textSFXVolume.text = UILanguage.ID197();
        }
        if(SaveManager.save.SFXVolume == 0.33f)
        {
            settings.textSFXVolume.text = UILanguage.ID196();
        }
        if(SaveManager.save.SFXVolume == 0.5f)
        {
            settings.textSFXVolume.text = UILanguage.ID195();
        }

        // This label follows canAskAboutCloudSave, not the cloudSave flag.
        if(SaveManager.save.canAskAboutCloudSave)
        {
            settings.textGooglePlay.text = UILanguage.ID115();
        }
        else
        {
            settings.textGooglePlay.text = UILanguage.ID116();
        }

        // Static captions are fetched again on every call, so a language change from
        // SwitchLanguages appears as soon as it calls this method.
        settings.textLanguage.text = UILanguage.ID120();
        settings.textButtonLanguage.text = UILanguage.ID121();
        settings.textTitle.text = UILanguage.ID134();
        settings.textMusicTitle.text = UILanguage.ID135();
        settings.textSFXTitle.text = UILanguage.ID136();
        settings.textSpeedTitle.text = UILanguage.ID137();
        settings.textCodeTitle.text = UILanguage.ID138();
        settings.textInputHolder.text = UILanguage.ID139();
        settings.textGooglePlayTitle.text = UILanguage.ID193();
        settings.textArtist.text = UILanguage.ID199();
        settings.textProgrammer.text = UILanguage.ID200();
        settings.textVersion.text = UILanguage.ID201();
        settings.textMusic.text = UILanguage.ID202();

        //reset code field
        settings.textCodeAccepted.text = string.Empty;
        settings.buttonSubmit.interactable = true;
    }

    //switches sound on/off - Called on settings menu
    public void SwitchSound()
    {
        // The flag is saved and the labels redrawn before MusicManager.UpdateMusicStatus runs, so
        // that call runs after the new value is stored.
        if(SaveManager.save.musicOn)
        {
            SaveManager.save.musicOn = false;
            SaveManager.Save();
        }
        else
        {
            SaveManager.save.musicOn = true;
            SaveManager.Save();
        }

        UpdateStatus();
        MusicManager.instance.UpdateMusicStatus();
    }

    /// <summary>
    /// Cycles 0.33 to 0.5 to 0.1 and back to 0.33; for example 0.5 becomes 0.1. Any other stored
    /// value is left as it is, but it is still applied to the sources and saved.
    /// </summary>
    public void SwitchMusicVolume()
    {
        if(SaveManager.save.musicVolume == 0.33f)
        {
            SaveManager.save.musicVolume = 0.5f;
        }
        else if(SaveManager.save.musicVolume == 0.5f)
        {
            SaveManager.save.musicVolume = 0.1f;
        }
        else if(SaveManager.save.musicVolume == 0.1f)
        {
            SaveManager.save.musicVolume = 0.33f;
        }
        // Only these two sources take the music volume; the effect sources follow SFXVolume
        // instead.
        MusicManager.instance.music1.volume = SaveManager.save.musicVolume;
        MusicManager.instance.music2.volume = SaveManager.save.musicVolume;
        SaveManager.Save();
        UpdateStatus();
    }

    /// <summary>
    /// Uses the same 0.33, 0.5, 0.1 cycle as the music volume. Every effect source is set by name
    /// below, so a source that is not listed keeps its old volume.
    /// </summary>
    public void SwitchSFXVolume()
    {
        if(SaveManager.save.SFXVolume == 0.33f)
        {
            SaveManager.save.SFXVolume = 0.5f;
        }
        else if(SaveManager.save.SFXVolume == 0.5f)
        {
            SaveManager.save.SFXVolume = 0.1f;
        }
        else if(SaveManager.save.SFXVolume == 0.1f)
        {
            SaveManager.save.SFXVolume = 0.33f;
        }
        MusicManager.instance.swipe.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.depleating.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.gear.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.lightingUp.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.button.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.terminalOn.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.loose.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.achievement.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.colision.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.buyPP.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.pause.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.faserHitting.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.faserOff.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.faserOn.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.loadingIn.volume = SaveManager.save.SFXVolume;
        MusicManager.instance.loadingOut.volume = SaveManager.save.SFXVolume;
        SaveManager.Save();
        UpdateStatus();
    }

    //switches sfx on/off - Called on settings menu
    public void SwitchSFX()
    {
        // Mirrors SwitchSound for SFXOn, saving before the redraw and before
        // MusicManager.UpdateMusicStatus.
        if(SaveManager.save.SFXOn)
        {
            SaveManager.save.SFXOn = false;
            SaveManager.Save();
        }
        else
        {
            SaveManager.save.SFXOn = true;
            SaveManager.Save();
        }

        UpdateStatus();
        MusicManager.instance.UpdateMusicStatus();
    }

    //Cycles gamespeed 
    public void SwitchSpeed()
    {
        // Cycles 0 to 1 to 2 and back to 0. Any other value matches no case, so it is neither
        // changed nor saved, and only the redraw runs.
        switch(SaveManager.save.gameSpeed)
        {
            case 0:
                SaveManager.save.gameSpeed = 1;
                SaveManager.Save();
                break;
            case 1:
                SaveManager.save.gameSpeed = 2;
                SaveManager.Save();
                break;
            case 2:
                SaveManager.save.gameSpeed = 0;
                SaveManager.Save();
                break;
        }
        UpdateStatus();
    }

    //Cycles language 
    public void SwitchLanguages()
    {
        // Cycles English, French, Spanish, Portuguese, then back to English. Any other language,
        // such as German, matches no case and stays as it is.
        switch(SaveManager.save.language)
        {
            case SystemLanguage.English:
                SaveManager.save.language = SystemLanguage.French;
                break;

            case SystemLanguage.French:
                SaveManager.save.language = SystemLanguage.Spanish;
                break;

            case SystemLanguage.Spanish:
                SaveManager.save.language = SystemLanguage.Portuguese;
                break;

            case SystemLanguage.Portuguese:
                SaveManager.save.language = SystemLanguage.English;
                break;
        }

        // Saved even when no case matched, then UpdateStatus rewrites every caption in the chosen
        // language.
        SaveManager.Save();
        UpdateStatus();
    }
}
