using UnityEngine;
using UnityEngine.SocialPlatforms;

//controls to update Google Play Games leaderboard
public class LeaderboardControl : MonoBehaviour
{
    /// <summary>
    /// Not written by the code in this class.
    /// </summary>
    public static  string result = "Empty";

    //Updates leaderboards
    public static void UpdateLeaderBoard()
    {
        // Nothing is sent unless cloud save is on and the player is signed in; callbacks ignore
        // the outcome.
        if(SaveManager.save.cloudSave && GooglePlayManager.instance.authenticated) //Only will update if cloudsave is active and user authenticated
        {
            //Seconds of play time
            Social.ReportScore(SaveManager.save.watts, "LEADERBOARD_ID_PLAY_TIME", delegate(bool success) { });
            //Power Points
            Social.ReportScore(SaveManager.save.powerPoints, "LEADERBOARD_ID_POWER_POINTS", delegate(bool success) { });
            //Fails
            Social.ReportScore(SaveManager.save.fails, "LEADERBOARD_ID_FAILS", delegate(bool success) { });
            //Furthest fase passed
            Social.ReportScore(FaseControl.curFase, "LEADERBOARD_ID_FASES", delegate(bool success) { });
        }
    }
}
