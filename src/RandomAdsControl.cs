/*
 * Decides at random whether to show a video advertisement and reports the outcome to the map menu
 * UI. On the map path, only a local network connection leads to a roll against adsFrequency, and a
 * pass asks MapMenuUI to open its ad wrapper. ShowAds then waits for adsOnline or cancelAds before
 * showing the ad or reporting failure. The in-game path rolls against adsFrequencyInGame with a
 * ten-minute gap kept in lastShowed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

using System;
using RenreVex.UI.MapMenu;

public class RandomAdsControl : MonoBehaviour {
	public static RandomAdsControl instance;

	public bool shouldShowAds;
	/// <summary>
	/// A roll from 0 to 100 passes when it is at most this value, so -1 never passes and 100 always
	/// does.
	/// </summary>
	[Range(-1, 100)] public int adsFrequency;

	[Range(1, 100)] public int adsFrequencyInGame;

	public static DateTime lastShowed;

	[Space(10)] public bool adsOnline;
	public bool cancelAds;

	void Awake() {
		instance = this;
	}

	public static void ShouldShowAds() {
		switch(Application.internetReachability) {
			//Online
			case NetworkReachability.ReachableViaCarrierDataNetwork: break;
			case NetworkReachability.ReachableViaLocalAreaNetwork: ShouldShowAdsChecked(); break;

			//Offline
			case NetworkReachability.NotReachable: break;
		}
	}

	public static void ShouldShowAdsChecked() {
		int percentage = UnityEngine.Random.Range(0, 101);

		// While fase 10 is locked the roll is forced to 100, so ads appear then only if
		// adsFrequency is 100.
		if(SaveManager.save.fases[10].locked) {
			percentage = 100;
		}

		if(percentage <= instance.adsFrequency) {
			instance.shouldShowAds = true;
			ShowAdsWrapper();
		}
	}

	public static void ShowAdsWrapper() {
		MapMenuUI.instance.OpenRandomAdvertisementWrapper();
	}
	public static void StopAds() {
		instance.cancelAds = true;
	}

	public IEnumerator CheckInternet() {
		adsOnline = true;

		yield break;
	}

	public IEnumerator ShowAds() {
		adsOnline = false;
		cancelAds = false;

		StartCoroutine(CheckInternet());

		// The loop polls once per frame, and past this 20-second deadline cancelAds ends it so
		// failure is reported.
		DateTime deadline = DateTime.Now.AddSeconds(20);

		do {
			if(DateTime.Compare(DateTime.Now, deadline) > 0) {
				cancelAds = true;
			}

			yield return null;
		} while(!adsOnline && !cancelAds);

		if(Advertisement.IsReady() && !cancelAds) {
			Advertisement.Show("video", new ShowOptions{ resultCallback = HandleAdsResult });
		} else {
			MapMenuUI.instance.FailedRandomAdvertisement();
		}

		adsOnline = false;
		cancelAds = false;

		yield return null;
	}

	public void ShowAdsInGameTest() {
		if(SaveManager.save.unlockedLives)
			return;

		switch(Application.internetReachability) {
			case NetworkReachability.ReachableViaCarrierDataNetwork: return;
		}

		int percentage = UnityEngine.Random.Range(0, 101);

		// The random roll is discarded: before lastShowed it becomes 100, after it 1, so ads
		// depend on the ten-minute gap rather than chance.
		if(DateTime.Compare(DateTime.Now, lastShowed) > 0) {
			percentage = 1;
		} else {
			percentage = 100;
		}

		// Fases below 5 force 100, which passes only when adsFrequencyInGame is 100.
		if(FaseControl.curFase < 5) {
			percentage = 100;
		}

		if(percentage <= instance.adsFrequencyInGame) {
			lastShowed = DateTime.Now.AddMinutes(10);
			StartCoroutine(ShowAdsInGame());
		}
	}

	public IEnumerator ShowAdsInGame() {
		if(Advertisement.IsReady()) {
			Advertisement.Show("video", new ShowOptions { resultCallback = HandleAdsResultInGame });
		}

		adsOnline = false;
		cancelAds = false;

		yield return null;
	}

	void HandleAdsResult(ShowResult result) {
		switch(result) {
			case ShowResult.Finished:
				MapMenuUI.instance.FinishedRandomAdvertisement();
				break;
			case ShowResult.Skipped:
				MapMenuUI.instance.FinishedRandomAdvertisement();
				break;
			case ShowResult.Failed:
				MapMenuUI.instance.FailedRandomAdvertisement();
				break;
		}

		adsOnline = false;
		cancelAds = false;
	}

	void HandleAdsResultInGame(ShowResult result) {
		switch(result) {
			case ShowResult.Finished:
				break;
			case ShowResult.Skipped:
				break;
			case ShowResult.Failed:
				break;
		}
	}
}
