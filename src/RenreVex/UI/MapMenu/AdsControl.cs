using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

namespace RenreVex.UI.MapMenu
{
//Class to manages ads
public class AdsControl : MonoBehaviour
{
    /// <summary>
    /// Static helpers below go through this field, so one AdsControl must have run Awake first.
    /// </summary>
    public static AdsControl instance;
    public bool adsOnline;
    public bool cancelAds;
    /// <summary>
    /// Reward state read elsewhere: 2 after a finished ad, 1 after a skip, 0 after a failure.
    /// </summary>
    public int hasClaim;

    void Awake()
    {
        instance = this;
    }

    //Resets ads gameObject 
    public static void ResetAds()
    {
        MapMenuUI.instance.advertisement.watchAds.SetActive(true);
        MapMenuUI.instance.advertisement.loading.SetActive(false);
        MapMenuUI.instance.advertisement.loadingFailed.SetActive(false);
        MapMenuUI.instance.advertisement.complete.SetActive(false);
        MapMenuUI.instance.advertisement.skipped.SetActive(false);
        MapMenuUI.instance.advertisement.limitedReached.SetActive(false);
        MapMenuUI.instance.advertisement.closeButton.interactable = true;
        MapMenuUI.instance.advertisement.closeButton.enabled = true;
    }

    //Calls ads coroutine to start 
    public static void ShowAdsWrapper()
    {
        MapMenuUI.instance.advertisement.watchAds.SetActive(false);
        MapMenuUI.instance.advertisement.loading.SetActive(true);
        // Runs on the instance because static methods cannot start coroutines.
        instance.StartCoroutine(instance.ShowAds());
    }

    //Stop ads if asked
    public static void StopAds()
    {
        // Picked up by the wait loop in ShowAds, which then shows the failure panel.
        instance.cancelAds = true;
    }

    public IEnumerator CheckInternet()
    {
        // Only sets adsOnline true; it never clears it, so ShowAds resets it before each attempt.
        if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
           Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            adsOnline = true;
        }
        yield break;
    }

    //Checks every aspects of ready to show ads
    public IEnumerator ShowAds()
    {
        // Both flags are reset so a previous attempt cannot end this wait loop early.
        adsOnline = false;
        cancelAds = false;
        //If dates not matches clean 
        if(DateTime.Compare(DateTime.Now, SaveManager.save.dateShowedAds) > 0)
        {
            // Once the stored deadline has passed, the count restarts and the next window ends one
            // day from now, not at midnight.
            SaveManager.save.showedAds = 0;
            SaveManager.save.dateShowedAds = System.DateTime.Now.AddDays(1);
        }

        //Limit ads per day (20)
        if(SaveManager.save.showedAds >= 20)
        {
            //Limit reached
            MapMenuUI.instance.advertisement.loading.SetActive(false);
            MapMenuUI.instance.advertisement.limitedReached.SetActive(true);
            yield break;
        }

        // Checks reachability once; if offline the loop only ends on the 20 second timeout or a
        // StopAds call.
        StartCoroutine(CheckInternet());
        var deadline = DateTime.Now.AddSeconds(20.0f);
        do
        {
            if(DateTime.Compare(DateTime.Now, deadline) > 0)
            {
                cancelAds = true;
            }
            yield return null;
        } while(!adsOnline && !cancelAds);

        //Checks if is ready to show ad fase
        if(Advertisement.IsReady("rewardedVideo") && !cancelAds)
        {
            // The result arrives later in HandleAdsResult; this coroutine does not wait for it.
            Advertisement.Show("rewardedVideo", new ShowOptions() {resultCallback = HandleAdsResult});
        }
        else //Network timeout or not available
        {
            MapMenuUI.instance.advertisement.loading.SetActive(false);
            MapMenuUI.instance.advertisement.loadingFailed.SetActive(true);
            MapMenuUI.instance.advertisement.closeButton.interactable = true;
        }
        // Cleared so the next ShowAds call starts from a known state.
        adsOnline = false;
        cancelAds = false;
        //Stop coroutine
        yield return null;
    }

    //Callback from ads result 
    void HandleAdsResult(ShowResult result)
    {
        //If finishes
        if(result == ShowResult.Finished)
        {
            MapMenuUI.instance.advertisement.loading.SetActive(false);
            MapMenuUI.instance.advertisement.complete.SetActive(true);
            MapMenuUI.instance.advertisement.closeButton.interactable = true;
            // The daily count is only changed in memory here; it is kept once something else calls
            // SaveManager.Save.
            instance.hasClaim = 2;
            //Save to limit per day
            SaveManager.save.showedAds += 1;
        }
        //If player skips
        else if(result == ShowResult.Skipped)
        {
            MapMenuUI.instance.advertisement.loading.SetActive(false);
            MapMenuUI.instance.advertisement.skipped.SetActive(true);
            MapMenuUI.instance.advertisement.closeButton.interactable = true;
            instance.hasClaim = 1;
            //Save to limit per day (even if did not claim)
            SaveManager.save.showedAds += 1;
        }
        //Ads not ready to show (Network)
        else if(result == ShowResult.Failed)
        {
            MapMenuUI.instance.advertisement.loading.SetActive(false);
            MapMenuUI.instance.advertisement.loadingFailed.SetActive(true);
            MapMenuUI.instance.advertisement.closeButton.interactable = true;
            // Failures do not count toward the daily limit of 20.
            instance.hasClaim = 0;
        }

        //online for ads stop checks and cancel ads reset for future
        adsOnline = false;
        cancelAds = false;
    }

}
}
