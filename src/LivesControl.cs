/*
 * Tracks five regenerating life slots in SaveManager.save.lives: an inactive slot counts down its
 * delta minutes from its time stamp, and ManageLives reactivates it each frame once that time has
 * passed. MarkLiveAsDirty reserves the highest active slot by flagging it dirty, and DrainLife
 * later consumes the highest dirty slot. CheckDirtyLives settles any dirty slot still flagged.
 * While a slot is dirty, its time stamp is refreshed every frame. One persistent instance supplies
 * the base delta that the static methods use and saves automatically every five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
public class LivesControl : MonoBehaviour
{		
	/// <summary>
	/// The static methods read delta through this field, so this object must have woken before they
	/// are called.
	/// </summary>
	public static LivesControl instance;
    /// <summary>
    /// Base regeneration time in minutes; each drain adds it to the delta of every higher slot.
    /// </summary>
    public float delta;

    /// <summary>
    /// Keeps the first instance alive across scene loads and destroys any later copy, so only one
    /// save loop runs.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {			
            DontDestroyOnLoad(this.gameObject);
            instance = this;
            StartCoroutine(Save(5f));
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }
    }
    void Update()
    {	
		ManageLives();
    }
	/// <summary>
	/// Waits the given seconds, saves, then starts a new copy of itself, which repeats the save
	/// without end.
	/// </summary>
	IEnumerator Save(float time)
	{
		yield return new WaitForSeconds(time); 
		SaveManager.Save();
		StartCoroutine(Save(time));
	}
	private void ManageLives()
	{		
		// Scans from the top slot down, so higher slots are handled first.
		for(int i = 4; i >= 0; i--)
		{
			
			if(!SaveManager.save.lives[i].active)
			{
				// Gives the minutes elapsed since the slot's stamp, taken from the tick
				// difference.
				double minutes = TimeSpan.FromTicks(DateTime.Now.Ticks - SaveManager.save.lives[i].time).TotalMinutes;
				if(minutes > SaveManager.save.lives[i].delta)
				{										
					SaveManager.save.lives[i].active = true;
					SaveManager.save.lives[i].dirty = false;
					// In the InGame scene, the slot that just came back becomes the dirty one in
					// place of the slot below it, with a fresh stamp.
					if (SceneManager.GetActiveScene().name == "InGame")
					{
						if (i > 0)
						{
							SaveManager.save.lives[i-1].dirty = false;
						}
						SaveManager.save.lives[i].dirty = true;
						SaveManager.save.lives[i].time = DateTime.Now.Ticks;				
					}
					SaveManager.Save();							
				}			
			}

			// Restamping every frame keeps a dirty slot's elapsed time near zero.
			if (SaveManager.save.lives[i].dirty)			
			{
				SaveManager.save.lives[i].time = DateTime.Now.Ticks;
			}
						
		}
	}
    /// <summary>
    /// Returns true with no change when lives are unlocked, and false when no slot is dirty.
    /// </summary>
    public static bool DrainLife(bool inGame = true)
    {		
        if (SaveManager.save.unlockedLives || SaveManager.save.tempUnlockedLives)
        {
            return true;
        }
        for (int i = 4; i >= 0; i--)		{
			if(SaveManager.save.lives[i].dirty)			
			{
                // The consumed slot's delta becomes the smallest time left among the higher slots,
                // so it returns together with the soonest of them. Each higher slot is then pushed
                // back by the base delta. For example, with a base of 30 and slots 3 and 4 having
                // 10 and 25 minutes left, draining slot 2 gives it 10, and slots 3 and 4 end with
                // 40 and 55 minutes left.
                if (i < 4)
                {
                    float newDelta = -1;
                    for (int j = i+1; j <= 4; j++)
                    {
                        float minutesLeft = SaveManager.save.lives[j].delta - (float)TimeSpan.FromTicks(DateTime.Now.Ticks - SaveManager.save.lives[j].time).TotalMinutes;
                        // -1 means no value has been taken yet.
                        if (newDelta == -1)
                        {
                            newDelta = minutesLeft;
                        }
                        if (minutesLeft < newDelta)
                        {
                            newDelta = minutesLeft;
                        }
                    }
                    SaveManager.save.lives[i].delta = newDelta;
                    for (int j = i+1; j <= 4; j++)
                    {
                        SaveManager.save.lives[j].delta += instance.delta;
                    }
                    // Restamps only when the old stamp is already past the new delta; otherwise
                    // the older stamp is kept.
                    if (TimeSpan.FromTicks(DateTime.Now.Ticks - SaveManager.save.lives[i].time).TotalMinutes > SaveManager.save.lives[i].delta)
                    {
                        SaveManager.save.lives[i].time = DateTime.Now.Ticks;
                    }
                } 
                else
                {
                    // The top slot simply waits the base delta.
                    SaveManager.save.lives[i].delta = instance.delta;
                    if (TimeSpan.FromTicks(DateTime.Now.Ticks - SaveManager.save.lives[i].time).TotalMinutes > SaveManager.save.lives[i].delta)
                    {
                        SaveManager.save.lives[i].time = DateTime.Now.Ticks;
                    }
                }

                SaveManager.save.lives[i].active = false;
				SaveManager.save.lives[i].dirty = false;
                SaveManager.Save();
				return true;			
			}
        }
        return false;
    }
	/// <summary>
	/// Returns true with no change when lives are unlocked. Otherwise it marks the highest active
	/// slot dirty, gives it a delta computed as in DrainLife, stamps it now and returns true.
	/// </summary>
	public static bool MarkLiveAsDirty()
	{				
		if(SaveManager.save.unlockedLives || SaveManager.save.tempUnlockedLives)
		{
			return true;			
		}
		for(int i = 4; i >= 0; i--)		
		{			
			if(SaveManager.save.lives[i].active)
			{		
				if(i < 4)
				{											
                    float newDelta = -1;
                    for (int j = i+1; j <= 4; j++)
                    {
                        float minutesLeft = SaveManager.save.lives[j].delta - (float)TimeSpan.FromTicks(DateTime.Now.Ticks - SaveManager.save.lives[j].time).TotalMinutes;
                        if (newDelta == -1)
                        {
                            newDelta = minutesLeft;
                        }
                        if (minutesLeft < newDelta)
                        {
                            newDelta = minutesLeft;
                        }
                    }
                    SaveManager.save.lives[i].delta = newDelta;
				} else
				{
					SaveManager.save.lives[i].delta = instance.delta;
				}
				SaveManager.save.lives[i].dirty = true;
				SaveManager.save.lives[i].time = DateTime.Now.Ticks;
				SaveManager.Save();
				return true;
			}			
		}
        // With no active slot left, opens the restore-lives UI for the current scene and returns
        // false.
        if (SceneManager.GetActiveScene().name == "MapMenu") { RenreVex.UI.MapMenu.MapMenuUI.instance.OpenRestoreLivesWrapper(); }
        if (SceneManager.GetActiveScene().name == "InGame") { RenreVex.UI.InGame.InGameUIManager.instance.OpenRestoreLivesWrapper(); }
        return false;		
	}
	/// <summary>
	/// Sets up slots whose time was never set (zero) as active, starting now; slots that already
	/// have a stamp are left as they are.
	/// </summary>
	public static void EnableLives()
	{
		for(int i = 0; i < 5; i++)		
		{
			if(SaveManager.save.lives[i].time == 0)
			{
				SaveManager.save.lives[i].time = DateTime.Now.Ticks;
				SaveManager.save.lives[i].active = true;
			}			
		}
		SaveManager.Save();
	}
	/// <summary>
	/// Settles dirty slots: a slot whose stamp is older than its delta is only unflagged, and the
	/// others are consumed as in DrainLife but always restamped now. This method does not save.
	/// </summary>
	public static void CheckDirtyLives()
	{
        if (SaveManager.save.unlockedLives || SaveManager.save.tempUnlockedLives)
        {
            return;
        }
        for (int i = 4; i >= 0; i--)
        {
            if (SaveManager.save.lives[i].dirty)
            {
                if (TimeSpan.FromTicks(DateTime.Now.Ticks - SaveManager.save.lives[i].time).TotalMinutes > SaveManager.save.lives[i].delta)
                {
                    SaveManager.save.lives[i].dirty = false;
                }
                else
                {
                    if (i < 4)
                    {
                        float newDelta = -1;
                        for (int j = i + 1; j <= 4; j++)
                        {
                            float minutesLeft = SaveManager.save.lives[j].delta - (float)TimeSpan.FromTicks(DateTime.Now.Ticks - SaveManager.save.lives[j].time).TotalMinutes;
                            if (newDelta == -1)
                            {
                                newDelta = minutesLeft;
                            }
                            if (minutesLeft < newDelta)
                            {
                                newDelta = minutesLeft;
                            }
                        }
                        SaveManager.save.lives[i].delta = newDelta;
                        SaveManager.save.lives[i].time = DateTime.Now.Ticks;
                        for (int j = i + 1; j <= 4; j++)
                        {
                            SaveManager.save.lives[j].delta += instance.delta;
                        }
                    }
                    else
                    {
                        SaveManager.save.lives[i].delta = instance.delta;
                        SaveManager.save.lives[i].time = DateTime.Now.Ticks;
                    }
                    SaveManager.save.lives[i].active = false;
                    SaveManager.save.lives[i].dirty = false;
                }
            }
        }
    }
}
