/*
 * Runs one in-game session. MountMap builds every map of the current level from FaseControl's
 * data, and the outcome methods then end the session and write the results into SaveManager's
 * shared save. MountMap is a static coroutine that reads and writes the static instance, so it
 * needs Awake to have run and a MonoBehaviour to start it. LoseGame and WinGame both save at once,
 * open the pause panel and update the leaderboard. WinGame also scores the run, unlocks further
 * levels and starts WinBatteryAnimation, which opens the pause panel only when its sequence ends.
 */
using RenreVex.MapRelatedFunctions;
using RenreVex.UI.InGame;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class MapManager : MonoBehaviour
{
    public static MapManager instance;

    /// <summary>
    /// Filled by MountMap in load order, so entry i matches FaseControl.fase.maps[i]; WinGame and
    /// WinBatteryAnimation walk every entry.
    /// </summary>
    [Header("Map Related Info")]
    [Tooltip("Info regarding all loaded Maps")]
    public List<Info> maps;
    public Info map;

    [Header("Score Related Info")]
    public int watts;
    public int steps;
    public int floors;
    public int gears;
    public int portals;
    public int terminals;
    public int originalPP;
    /// <summary>
    /// WinGame sets this to the rise in the level's stored points, 0 when the score doesn't
    /// improve; toWinWatts gets the stored best score.
    /// </summary>
    public int toWinPP;
    public int toWinWatts;
    /// <summary>
    /// This run's 0 to 3 rating, set by WinGame.
    /// </summary>
    public int PPsMade;

    /// <summary>
    /// Set by LoseGame and WinGame; nothing in this class clears them.
    /// </summary>
    public bool win;
    public bool loose;
    public bool paused;

    #region Start

    /// <summary>
    /// Unlike the other managers, there is no persistence and no duplicate check, so each new
    /// MapManager replaces the static reference.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    #endregion

    #region Game Loading

    /// <summary>
    /// For each map it extracts, mounts with its index, adds to maps and enables the starter map,
    /// yielding a frame after every step so the building is spread over several frames.
    /// </summary>
    public static IEnumerator MountMap()
    {
        int i = 0;
        while (i < FaseControl.fase.maps.Count)
        {
            Info tempMap = new Info();
            MapFunctions.ExtractMap(tempMap, FaseControl.fase.maps[i]);
            yield return null;
            MapFunctions.MountMap(tempMap, i);
            yield return null;
            instance.maps.Add(tempMap);
            yield return null;
            MapFunctions.EnableOnlyStarterMap(tempMap.mapsHolder, FaseControl.fase.maps[i], i);
            yield return null;
            i++;
        }
        yield return null;

        instance.watts = FaseControl.fase.startWatts;

        MapFunctions.InstantiateBackground();
        MapFunctions.InstantiateForeground();

        // Three or more losses in a row add the energy block tutorial; LoseGame raises this
        // counter and WinGame resets it.
        if (SaveManager.save.consecutiveLoses >= 3) { MapFunctions.InstantiateEnergyBlockTutorial(); }

        MapFunctions.StartControls();

        // Run on the instance because a static coroutine has no MonoBehaviour of its own.
        instance.StartCoroutine(CheckLoadingPanel());

        GeneralManager.loadedInGame = true;

        instance.originalPP = SaveManager.save.fases[FaseControl.curFase].points;

        // Runs on every load, so reaching a level is enough to report its level achievements.
        instance.CheckAchievementsLevels();
    }

    /// <summary>
    /// Does nothing when a foreground exists. Otherwise it polls each frame until the loading panel
    /// animator leaves Idle, then fires the camera's In trigger and starts FixPlaneDistance.
    /// </summary>
    static IEnumerator CheckLoadingPanel()
    {
        if(InGameUIManager.instance.misc.foreground == null)
        {
            do { yield return null; } while(InGameUIManager.instance.misc.loadingPanelAnimator.GetCurrentAnimatorStateInfo(0).IsName("Idle"));
            InGameUIManager.instance.misc.camera.SetTrigger("In");
            instance.StartCoroutine(MapFunctions.FixPlaneDistance());
        }
    }

    #endregion

    #region Game Outcome

    /// <summary>
    /// The loss is counted and saved before any UI work. Then the mask and energy buttons are
    /// locked and the lose sound and panel are shown.
    /// </summary>
    public void LoseGame()
    {
        loose = true;

        SaveManager.save.consecutiveLoses++;
        SaveManager.save.fails++;
        SaveManager.Save();

        InGameUIManager.instance.top.maskButton.interactable = false;
        InGameUIManager.instance.top.energyButton.interactable = false;

        MusicManager.instance.PlayLoose();

        InGameUIManager.instance.top.gameLost.SetActive(true);

        InGameUIManager.instance.OpenPausePanelWrapper();

        LeaderboardControl.UpdateLeaderBoard();
    }

    /// <summary>
    /// Returns with no change unless every player on every loaded map has inTerminal set; with no
    /// maps or players the check passes.
    /// </summary>
    public void WinGame()
    {
        for (int m = 0; m < maps.Count; m++)
        {
            for (int p = 0; p < maps[m].players.Count; p++)
            {
                if (maps[m].players[p].inTerminal == false) { return; }
            }
        }

        InGameUIManager.instance.top.raycaster.enabled = false;

        SaveManager.save.consecutiveLoses = 0;

        win = true;

        // Rating from r = watts - steps, each test overwriting the last. With watts 20 the
        // cut-offs are 2, 8 and 14, so steps 5 gives r 15 and 3 points, and steps 14 gives r 6 and
        // 1 point. When r is 0 or less, PPsMade keeps its old value.
        if (watts - steps > 0) { PPsMade = 0; }
        if (watts - steps > 0.1f * watts) { PPsMade = 1; }
        if (watts - steps > 0.4f * watts) { PPsMade = 2; }
        if (watts - steps > 0.7f * watts) { PPsMade = 3; }

        // The record step plays only when r beats a stored score other than -1, so a level with no
        // stored score never shows it.
        if (watts - steps > SaveManager.save.fases[FaseControl.curFase].score && SaveManager.save.fases[FaseControl.curFase].score != -1) { WinBatteryAnimationWrapper(true); }
        else { WinBatteryAnimationWrapper(false); }

        // Read before the stored points can change, so the gain can be worked out below.
        int previousNumberOfPowerPoints = SaveManager.save.fases[FaseControl.curFase].points;

        // Replaced only on strict improvement, using the same cut-offs as PPsMade.
        if (watts - steps > SaveManager.save.fases[FaseControl.curFase].score)
        {
            SaveManager.save.fases[FaseControl.curFase].score = watts - steps;
            if (watts - steps > 0) { SaveManager.save.fases[FaseControl.curFase].points = 0; }
            if (watts - steps > 0.1f * watts) { SaveManager.save.fases[FaseControl.curFase].points = 1; }
            if (watts - steps > 0.4f * watts) { SaveManager.save.fases[FaseControl.curFase].points = 2; }
            if (watts - steps > 0.7f * watts) { SaveManager.save.fases[FaseControl.curFase].points = 3; }
        }

        SaveManager.Save();

        // Walks upward from the current level. A level with an unlocks list unlocks its locked
        // entries and stops if it unlocked any or one has score -1. Otherwise the next index is
        // unlocked and the walk stops, or it stops when that index has score -1. Cleared levels
        // are passed over.
        bool stopUpdate = false;
        for (int i = FaseControl.curFase; i <= 250; i++)
        {
            if (FaseControl.instance.fases[i].unlocks.Count > 0)
            {
                for (int u = 0; u < FaseControl.instance.fases[i].unlocks.Count; u++)
                {
                    if (SaveManager.save.fases[FaseControl.instance.fases[i].unlocks[u]].locked == true)
                    {
                        SaveManager.save.fases[FaseControl.instance.fases[i].unlocks[u]].locked = false;
                        stopUpdate = true;
                    }
                    else if (SaveManager.save.fases[FaseControl.instance.fases[i].unlocks[u]].score == -1) { stopUpdate = true; }
                }
                if (stopUpdate) { break; }
            }
            else
            {
                if (SaveManager.save.fases[i + 1].locked == true) { SaveManager.save.fases[i + 1].locked = false; break; }
                else if (SaveManager.save.fases[i + 1].score == -1) { break; }
            }
        }

        instance.toWinWatts = SaveManager.save.fases[FaseControl.curFase].score;
        instance.toWinPP = SaveManager.save.fases[FaseControl.curFase].points - previousNumberOfPowerPoints;

        // The total watts grows by the stored best score, not by r; power points grow only by the
        // gain.
        SaveManager.save.watts += SaveManager.save.fases[FaseControl.curFase].score;
        SaveManager.save.powerPoints += SaveManager.save.fases[FaseControl.curFase].points - previousNumberOfPowerPoints;

        SaveManager.Save();

        CheckAchievementsWatts();

        LeaderboardControl.UpdateLeaderBoard();
    }

    public void WinBatteryAnimationWrapper(bool record)
    {
        StartCoroutine(WinBatteryAnimation(record));
    }

    /// <summary>
    /// Locks the buttons, lights every floor and drives the battery animator through Win, an
    /// optional Record and Out. After each trigger one frame is yielded, then it polls until the
    /// animator leaves that state.
    /// </summary>
    public IEnumerator WinBatteryAnimation(bool record)
    {
        InGameUIManager.instance.top.maskButton.interactable = false;
        InGameUIManager.instance.top.energyButton.interactable = false;

        InGameUIManager.instance.top.gameWon.SetActive(true);

        MusicManager.instance.PlayLightingUp();

        for (int m = 0; m < maps.Count; m++)
        {
            for (int f = 0; f < maps[m].floors.Count; f++)
            {
                maps[m].floors[f].SetColorEndedActiveWrapper();
            }
        }

        InGameUIManager.instance.top.blackImage1.SetTrigger("PartialFadeIn");

        yield return new WaitForSeconds(1f);

        InGameUIManager.instance.top.battery.SetTrigger("Win");
        yield return null;
        do { yield return null; } while (InGameUIManager.instance.top.battery.GetCurrentAnimatorStateInfo(0).IsName("BatteryWin"));
        yield return null;

        // Clearing normal hands over to WattsControl; the loop below continues only once it sets
        // ended.
        WattsControl.instance.normal = false;
        yield return null;

        MusicManager.instance.PlayDepleating();

        do { yield return null; } while (WattsControl.instance.ended == false);

        yield return new WaitForSeconds(.5f);

        if (record)
        {
            InGameUIManager.instance.top.battery.SetTrigger("Record");
            yield return null;
            do { yield return null; } while (InGameUIManager.instance.top.battery.GetCurrentAnimatorStateInfo(0).IsName("BatteryRecord"));
            yield return null;
        }

        InGameUIManager.instance.top.battery.SetTrigger("Out");
        yield return null;
        do { yield return null; } while (InGameUIManager.instance.top.battery.GetCurrentAnimatorStateInfo(0).IsName("BatteryOut"));
        yield return null;

        InGameUIManager.instance.top.blackImage1.SetTrigger("PartialFadeOut");

        InGameUIManager.instance.OpenPausePanelWrapper();

        yield return null;
    }

    #endregion

    #region Achievements

    /// <summary>
    /// Thresholds are tested separately, so curFase 30 reports 5, 10 and 25 in one call. Reports
    /// are resent whenever a condition holds, with empty callbacks, and only when the player is
    /// authenticated.
    /// </summary>
    public void CheckAchievementsLevels()
    {
        if (FaseControl.curFase >= 5 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_5", 100.0f, (bool success) => { });
        }
        if (FaseControl.curFase >= 10 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_10", 100.0f, (bool success) => { });
        }
        if (FaseControl.curFase >= 25 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_25", 100.0f, (bool success) => { });
        }
        if (FaseControl.curFase >= 50 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_50", 100.0f, (bool success) => { });
        }
        if (FaseControl.curFase >= 75 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_75", 100.0f, (bool success) => { });
        }
        if (FaseControl.curFase >= 100 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_100", 100.0f, (bool success) => { });
        }
        if (FaseControl.curFase >= 125 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_125", 100.0f, (bool success) => { });
        }
        if (FaseControl.curFase >= 150 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_150", 100.0f, (bool success) => { });
        }
        if (FaseControl.curFase >= 175 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_175", 100.0f, (bool success) => { });
        }
        if (FaseControl.curFase >= 200 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_200", 100.0f, (bool success) => { });
        }
        if (FaseControl.curFase >= 225 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_225", 100.0f, (bool success) => { });
        }
        if (FaseControl.curFase >= 250 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_250", 100.0f, (bool success) => { });
        }
        // Slots 49 and 50 report once they hold a score above -1.
        if(SaveManager.save.fases[49].score > -1 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_FASE_49", 100.0f, (bool success) => { });
        }
        if (SaveManager.save.fases[50].score > -1 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_FASE_50", 100.0f, (bool success) => { });
        }
    }

    /// <summary>
    /// Same pattern on the saved watts total: 1200 reports 100, 500 and 1000.
    /// </summary>
    public void CheckAchievementsWatts()
    {
        if (SaveManager.save.watts >= 100 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WATTS_100", 100.0f, (bool success) => { });
        }
        if (SaveManager.save.watts >= 500 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WATTS_500", 100.0f, (bool success) => { });
        }
        if (SaveManager.save.watts >= 1000 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WATTS_1000", 100.0f, (bool success) => { });
        }
        if (SaveManager.save.watts >= 5000 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WATTS_5000", 100.0f, (bool success) => { });
        }
        if (SaveManager.save.watts >= 10000 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WATTS_10000", 100.0f, (bool success) => { });
        }
        if (SaveManager.save.watts >= 25000 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WATTS_25000", 100.0f, (bool success) => { });
        }
        if (SaveManager.save.watts >= 50000 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WATTS_50000", 100.0f, (bool success) => { });
        }
        if (SaveManager.save.watts >= 100000 && GooglePlayManager.instance.authenticated)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_WATTS_100000", 100.0f, (bool success) => { });
        }
    }

    #endregion
}
