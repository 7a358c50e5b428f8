/*
 * Opens the daily login reward on the map menu when one is pending. Otherwise it grants a new
 * reward once a full day has passed since the last recorded login, saving the new date and flag
 * before opening it. For example, a login at 10:00 makes any time after 10:00 the next day
 * eligible.
 */
using UnityEngine;

public class LoginDateManager : MonoBehaviour
{
    public static LoginDateManager instance;
    /// <summary>
    /// Each Awake overwrites instance, so the object loaded last wins.
    /// </summary>
    void Awake()
    {
        instance = this;          
    }
    public static void CheckLoginPPWrapper()
    {

        if (SaveManager.save.earnLoginPP)
        {
            RenreVex.UI.MapMenu.MapMenuUI.instance.OpenDailyLoginWrapper();
        }
        else
        {
            System.DateTime nextRewardDate = SaveManager.save.lastLoginDate.AddDays(1);
            System.DateTime now = System.DateTime.Now;

            if (System.DateTime.Compare(nextRewardDate, now) < 0)
            {
                SaveManager.save.lastLoginDate = System.DateTime.Now;
                SaveManager.save.earnLoginPP = true;
                SaveManager.Save();
                RenreVex.UI.MapMenu.MapMenuUI.instance.OpenDailyLoginWrapper();
            }
        }
    }
}
