using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Progress of one level. A new level is locked and has no record: score -1 means never won,
/// points are the 0 to 3 power points of the best win.
/// </summary>
[Serializable]
public class Fase
{
    public bool locked = true;
    public int score = -1;
    public int points;
}

/// <summary>
/// One of the five life slots LivesControl manages. time holds DateTime ticks (0 = never set, so
/// LivesControl.EnableLives fills it and opens the slot); delta is the refill wait in minutes.
/// </summary>
[Serializable]
public class Live
{
    public bool active;
    public bool dirty;
    public long time;
    public float delta;
}

/// <summary>
/// released once its condition in AchievementsManager is met, claimed once its PP were taken.
/// </summary>
[Serializable]
public class Achievement
{
    public bool released;
    public bool claimed;
}

/// <summary>
/// Ownership of one mask of MaskManager.masks (same index); distinct from Masks, which holds the
/// sprite and price.
/// </summary>
[Serializable]
public class Mask
{
    public bool locked = true;
}

/// <summary>
/// Everything SaveManager writes to acumulators.dat with BinaryFormatter. A new save opens level 1,
/// mask 0 and five lives; SaveManager sets the language after building it.
/// </summary>
[Serializable]
public class GameData
{
    /// <summary>
    /// MapManager.WinGame unlocks up to fases[251] (i + 1 for i up to 250), so the list holds
    /// indices 0 to 251. Index 0 is no level; levels count from 1.
    /// </summary>
    private const int FaseCount = 252;
    private const int LiveCount = 5;
    private const int MaskCount = 47;
    private const int AchievementCount = 29;
    private const int SelectedMaskCount = 5;

    /// <summary>
    /// A save with this type has the current level order; 0 marks an old save that
    /// SaveManager.UpdateSaveType0 migrates.
    /// </summary>
    public int saveType = 1;

    public List<Fase> fases = new List<Fase>();
    public Live[] lives = new Live[LiveCount];
    public List<Mask> masks = new List<Mask>();
    public List<Achievement> achievements = new List<Achievement>();
    /// <summary>
    /// Mask index worn by each of the five battery colours, 0 for none.
    /// </summary>
    public List<int> selectedMask = new List<int>();
    /// <summary>
    /// Promo codes already redeemed, in lower case.
    /// </summary>
    public List<string> usedCodes = new List<string>();

    public SystemLanguage language;
    public bool musicOn = true;
    public bool SFXOn = true;
    public float musicVolume = 0.33f;
    public float SFXVolume = 0.33f;
    /// <summary>
    /// 0, 1 or 2, cycled by MainMenuUI.SwitchSpeed.
    /// </summary>
    public int gameSpeed;

    public long powerPoints;
    /// <summary>
    /// Watts gathered: each win adds the level's record (watts left).
    /// </summary>
    public long watts;
    public int fails;
    public int consecutiveLoses;

    /// <summary>
    /// Rewarded ads watched in the window that ends at dateShowedAds.
    /// </summary>
    public int showedAds;
    /// <summary>
    /// Already past in a new save, so the first ad starts a fresh daily window.
    /// </summary>
    public DateTime dateShowedAds;

    /// <summary>
    /// Scroll offset of the level map. 20640 is the scroll target of levels 1 to 6
    /// (MapButtons), so a new save opens the map at the first levels.
    /// </summary>
    public float mapMenuPosition = 20640f;

    public bool unlockedLives;
    public bool tempUnlockedLives;
    /// <summary>
    /// End of the temporary unlock; already past in a new save.
    /// </summary>
    public DateTime tempUnlockedDate;
    public int tempUnlockDaysRemaining;

    /// <summary>
    /// The settings' Google Play switch; on by default, so the cloud save can be offered.
    /// </summary>
    public bool canAskAboutCloudSave = true;
    public bool cloudSave;
    public bool cloudSaveAsked;

    /// <summary>
    /// The first start counts as the first login, so the daily bonus is first offered a day later.
    /// </summary>
    public DateTime lastLoginDate = DateTime.Now;
    public bool earnLoginPP;

    public bool energyBlockAchievement;
    public bool maskBlocked;
    public bool privacePolicyShowed;

    public GameData()
    {
        for (int i = 0; i < FaseCount; i++)
        {
            fases.Add(new Fase());
        }
        fases[1].locked = false;

        for (int i = 0; i < LiveCount; i++)
        {
            lives[i] = new Live();
        }

        for (int i = 0; i < MaskCount; i++)
        {
            masks.Add(new Mask());
        }
        // Mask 0 is "no mask", always owned.
        masks[0].locked = false;

        for (int i = 0; i < AchievementCount; i++)
        {
            achievements.Add(new Achievement());
        }

        for (int i = 0; i < SelectedMaskCount; i++)
        {
            selectedMask.Add(0);
        }
    }
}
