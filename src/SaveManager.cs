/*
 * Keeps the player's progress and settings in one static GameData and stores it with
 * BinaryFormatter in acumulators.dat under the persistent data path. Awake on the first instance
 * loads it: a readable file is patched and, if its saveType is 0, migrated; an unreadable file
 * gives fresh data; a missing file gives fresh data that is saved at once. Other classes read and
 * change save directly and call Save to persist it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
    public static SaveManager instance = null;
    /// <summary>
    /// Shared by every other manager; it holds data only after Load has run.
    /// </summary>
    public static GameData save;

    /// <summary>
    /// Set once a saveType 0 save has been migrated.
    /// </summary>
    public static bool warning1;
    public static bool loaded;
    #region Start

    /// <summary>
    /// Only the first instance loads; a duplicate returns right after destroying itself.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
        else if (instance != this) { Destroy(gameObject); return; }

        Load();
    }

    #endregion

    #region Saving

    /// <summary>
    /// Calls take effect only where UNITY_EDITOR or UNITY_ANDROID is defined.
    /// LivesControl.EnableLives runs after every load path.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    [Conditional("UNITY_ANDROID")]
    static void Load()
    {
        if (File.Exists(Application.persistentDataPath + "/acumulators.dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = null;

            try
            {
                file = File.Open(Application.persistentDataPath + "/acumulators.dat", FileMode.Open);
                GameData data = (GameData)bf.Deserialize(file);

                // Older saves with fewer than 47 mask entries get default Mask entries added up to
                // 47.
                if(data.masks.Count < 47)
                {
                    for(int i = data.masks.Count; i < 47; i++)
                    {
                        data.masks.Add(new Mask());
                    }
                }

                // A stored volume of 0 loads as 0.33, so a volume set to 0 returns as 0.33 on the
                // next load.
                if(data.musicVolume == 0) { data.musicVolume = 0.33f; }
                if (data.SFXVolume == 0) { data.SFXVolume = 0.33f; }

                save = data;
                // save is set to data before migrating because UpdateSaveType0 copies its settings
                // from save. The migrated data reaches disk only on the next Save.
                if(save.saveType == 0) { UpdateSaveType0(data); }
                file.Close();

                GeneralManager.loadedSave = true;
                loaded = true;
            }
            catch
            {
                // An unreadable save starts the game as a first start would.
                if (file != null) { file.Close(); }
                save = new GameData();
                save.language = Application.systemLanguage;
                GeneralManager.loadedSave = true;
                loaded = true;
            }
        }
        else
        {
            // Missing file: fresh data with the system language, written at once so later loads
            // find a file.
            save = new GameData();
            save.language = Application.systemLanguage;

            GeneralManager.loadedSave = true;

            Save();
            loaded = true;
        }

        LivesControl.EnableLives();
    }

    /// <summary>
    /// Rebuilds level progress in the new layout, copying only entries that are unlocked with a
    /// score above -1. Old 1 and 3 keep their slots, 2 goes to 51, 4 to 16 and 5 to 31, for example
    /// old 20 lands on 71.
    /// </summary>
    public static void UpdateSaveType0(GameData data)
    {
        UnityEngine.Debug.Log("Updating Save Type Begin");

        GameData newSave = new GameData();

        if (data.fases[1].locked == false && data.fases[1].score > -1)
        {
            newSave.fases[1].locked = false;
            newSave.fases[1].score = data.fases[1].score;
            newSave.fases[1].points = data.fases[1].points;
        }
        if (data.fases[2].locked == false && data.fases[2].score > -1)
        {
            newSave.fases[51].locked = false;
            newSave.fases[51].score = data.fases[2].score;
            newSave.fases[51].points = data.fases[2].points;
        }
        if (data.fases[3].locked == false && data.fases[3].score > -1)
        {
            newSave.fases[3].locked = false;
            newSave.fases[3].score = data.fases[3].score;
            newSave.fases[3].points = data.fases[3].points;
        }
        if (data.fases[4].locked == false && data.fases[4].score > -1)
        {
            newSave.fases[16].locked = false;
            newSave.fases[16].score = data.fases[4].score;
            newSave.fases[16].points = data.fases[4].points;
        }
        if (data.fases[5].locked == false && data.fases[5].score > -1)
        {
            newSave.fases[31].locked = false;
            newSave.fases[31].score = data.fases[5].score;
            newSave.fases[31].points = data.fases[5].points;
        }

        // Shifted ranges: 6 to 15 go to 58 to 67, 17 to 30 to 68 to 81, and 32 to 105 to 82 to
        // 155.
        for (int f = 6; f <= 15; f++)
        {
            if (data.fases[f].locked == false && data.fases[f].score > -1)
            {
                newSave.fases[f + 52].locked = false;
                newSave.fases[f + 52].score = data.fases[f].score;
                newSave.fases[f + 52].points = data.fases[f].points;
            }
        }
        if (data.fases[16].locked == false && data.fases[16].score > -1)
        {
            newSave.fases[41].locked = false;
            newSave.fases[41].score = data.fases[16].score;
            newSave.fases[41].points = data.fases[16].points;
        }

        for (int f = 17; f <= 30; f++)
        {
            if (data.fases[f].locked == false && data.fases[f].score > -1)
            {
                newSave.fases[f + 51].locked = false;
                newSave.fases[f + 51].score = data.fases[f].score;
                newSave.fases[f + 51].points = data.fases[f].points;
            }
        }
        if (data.fases[31].locked == false && data.fases[31].score > -1)
        {
            newSave.fases[45].locked = false;
            newSave.fases[45].score = data.fases[31].score;
            newSave.fases[45].points = data.fases[31].points;
        }

        for (int f = 32; f <= 105; f++)
        {
            if (data.fases[f].locked == false && data.fases[f].score > -1)
            {
                newSave.fases[f + 50].locked = false;
                newSave.fases[f + 50].score = data.fases[f].score;
                newSave.fases[f + 50].points = data.fases[f].points;
            }
        }

        // Unlocks only the first locked slot whose previous slot has a score, so play can continue
        // past the migrated progress.
        for (int i = 2; i <= 154; i++)
        {
            if (newSave.fases[i-1].locked == false && newSave.fases[i - 1].score > -1 && newSave.fases[i].locked == true)
            {
                newSave.fases[i].locked = false;
                break;
            }
        }

        newSave.saveType = 1;

        // These settings come from save, which Load has already pointed at data.
        newSave.achievements = save.achievements;
        newSave.canAskAboutCloudSave = save.canAskAboutCloudSave;
        newSave.cloudSave = save.cloudSave;
        newSave.cloudSaveAsked = save.cloudSaveAsked;
        newSave.consecutiveLoses = save.consecutiveLoses;
        newSave.dateShowedAds = save.dateShowedAds;
        newSave.earnLoginPP = save.earnLoginPP;
        newSave.energyBlockAchievement = save.energyBlockAchievement;
        newSave.fails = save.fails;
        newSave.gameSpeed = save.gameSpeed;
        newSave.language = save.language;
        newSave.lastLoginDate = save.lastLoginDate;
        newSave.lives = save.lives;
        newSave.mapMenuPosition = save.mapMenuPosition;
        newSave.maskBlocked = save.maskBlocked;
        newSave.masks = save.masks;
        newSave.musicOn = save.musicOn;
        newSave.musicVolume = save.musicVolume;
        newSave.powerPoints = save.powerPoints;
        newSave.selectedMask = save.selectedMask;
        newSave.SFXOn = save.SFXOn;
        newSave.SFXVolume = save.SFXVolume;
        newSave.showedAds = save.showedAds;
        newSave.tempUnlockDaysRemaining = save.tempUnlockDaysRemaining;
        newSave.tempUnlockedDate = save.tempUnlockedDate;
        newSave.tempUnlockedLives = save.tempUnlockedLives;
        newSave.unlockedLives = save.unlockedLives;
        newSave.usedCodes = save.usedCodes;
        newSave.watts = save.watts;
        newSave.privacePolicyShowed = save.privacePolicyShowed;

        save = newSave;

        UnityEngine.Debug.Log("Updating Save Type End");
        warning1 = true;
    }

    /// <summary>
    /// Writes save to the same file Load reads, with the same build condition.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    [Conditional("UNITY_ANDROID")]
    public static void Save()
    {
        var bf = new BinaryFormatter();
        var file = File.Open(Application.persistentDataPath + "/acumulators.dat", FileMode.OpenOrCreate);

        bf.Serialize(file, save);
        file.Close();
    }

    #endregion
}
