/// <summary>
/// Serves as the target of UI buttons and animation events: it changes scenes and levels, runs
/// store purchases, claims rewards and spends power points on the static SaveManager.save, and
/// toggles gameplay options. Each handler reaches shared singletons (SaveManager, MapManager,
/// GameController, FaseControl, the UI managers) rather than its own state. The only field, the
/// static toLoad, carries a destination between LoadMenu or LoadFaseAgain and a later LoadFase
/// call, so it must be set before LoadFase runs. Timed actions run as coroutines on this component.
/// </summary>
public class UIFunctions : UnityEngine.MonoBehaviour
{
	public static string toLoad;

	public static string GetAppVersion()
	{
		return UnityEngine.Application.version;
	}

	public void LoadScene(string scene)
	{
		SceneControl.LoadWrapper(scene);
	}

	public void SkipIntro(UnityEngine.Animator blackBackground)
	{
		SceneControl.SkipIntroWrapper(blackBackground);
	}

	public void DisableGameObjectWrapper(UnityEngine.GameObject GO)
	{
		StartCoroutine(DisableGameObject(GO));
	}

	public void LoadAds()
	{
		RenreVex.UI.MapMenu.AdsControl.ShowAdsWrapper();
	}

	public void StopAds()
	{
		// Coroutines on the ads instance are stopped before StopAds runs.
		RenreVex.UI.MapMenu.AdsControl.instance.StopAllCoroutines();
		RenreVex.UI.MapMenu.AdsControl.StopAds();
	}

	public void ResetAds()
	{
		RenreVex.UI.MapMenu.AdsControl.ResetAds();
	}

	public System.Collections.IEnumerator DisableGameObject(UnityEngine.GameObject GO)
	{
		// Waits one second of scaled time before deactivating, so an exit animation can play
		// first.
		yield return new UnityEngine.WaitForSeconds(1f);
		GO.SetActive(false);
	}

	public void EnableRayCasterWrapper(UnityEngine.UI.GraphicRaycaster GR)
	{
		StartCoroutine(EnableRayCaster(GR));
	}

	public System.Collections.IEnumerator EnableRayCaster(UnityEngine.UI.GraphicRaycaster GR)
	{
		// Re-enables UI input after 0.95 seconds, just under the one-second delay used elsewhere
		// here.
		yield return new UnityEngine.WaitForSeconds(0.95f);
		GR.enabled = true;
	}

	public void OpenAppPage()
	{
		// Builds a store details URL by putting the app's own identifier in place of the {0}
		// placeholder.
		string url = "market://details?id={0}".Replace("{0}", UnityEngine.Application.identifier);
		if (!string.IsNullOrEmpty(url))
		{
			UnityEngine.Application.OpenURL(url);
		}
		else
		{
			UnityEngine.Debug.LogWarning("Unable to open URL, invalid OS");
		}
	}

	public void BuyPremium()
	{
		StartCoroutine(Wait(1, "premium"));
	}

	public void BuySubscription()
	{
		StartCoroutine(Wait(1, "subscription"));
	}

	public void Buy50PP()
	{
		StartCoroutine(Wait(1, "50pp"));
	}

	public void Buy150PP()
	{
		StartCoroutine(Wait(1, "150pp"));
	}

	/// <summary>
	/// Waits time seconds, then passes the product string to the matching StoreManager purchase; a
	/// string that matches no branch buys nothing.
	/// </summary>
	public System.Collections.IEnumerator Wait(int time, string product)
	{
		yield return new UnityEngine.WaitForSeconds(time);
		if (product == "premium")
		{
			StoreManager.instance.BuyPremium();
		}
		if (product == "subscription")
		{
			StoreManager.instance.BuySubscription();
		}
		if (product == "50pp")
		{
			StoreManager.instance.Buy50PP();
		}
		if (product == "150pp")
		{
			StoreManager.instance.Buy150PP();
		}
	}

	public void ClaimLoginBonus()
	{
		SaveManager.save.powerPoints++;
		// Stamps the claim with local time, not UTC.
		SaveManager.save.lastLoginDate = System.DateTime.Now;
		GeneralManager.UpdateChargeAndPP(1);
	}

	public void ClaimFullAds()
	{
		// The claim flag is cleared before the reward is given, so CheckClaimAds cannot award it
		// twice.
		RenreVex.UI.MapMenu.AdsControl.instance.hasClaim = 0;
		SaveManager.save.powerPoints += 2L;
		SaveManager.Save();
		GeneralManager.UpdateChargeAndPP(2);
	}

	public void ClaimSkippedAds()
	{
		RenreVex.UI.MapMenu.AdsControl.instance.hasClaim = 0;
		SaveManager.save.powerPoints++;
		SaveManager.Save();
		GeneralManager.UpdateChargeAndPP(1);
	}

	public void CheckClaimAds()
	{
		// hasClaim 2 means a fully watched ad and 1 a skipped one. For example, at 2 ClaimFullAds
		// gives 2 PP and resets the flag to 0, so the second check no longer matches.
		if (RenreVex.UI.MapMenu.AdsControl.instance.hasClaim == 2)
		{
			ClaimFullAds();
		}
		if (RenreVex.UI.MapMenu.AdsControl.instance.hasClaim == 1)
		{
			ClaimSkippedAds();
		}
	}

	public void ClaimAchievements(int index)
	{
		AchievementsManager.Claim(index);
		MusicManager.instance.PlayButton();
	}

	public void RestoreBatteries()
	{
		// Restoring costs 20 PP; for example, 25 PP leaves 5, while 19 PP goes to the else branch
		// and changes nothing.
		if (SaveManager.save.powerPoints >= 20L)
		{
			SaveManager.save.powerPoints -= 20L;
			GeneralManager.UpdateChargeAndPP(-20);
			// Marks the first five lives active and clean, so lives must hold at least five
			// entries.
			for (int i = 0; i <= 4; i++)
			{
				SaveManager.save.lives[i].active = true;
				SaveManager.save.lives[i].dirty = false;
			}
			SaveManager.Save();
			// Only the MapMenu and InGame scenes have a panel to close; in any other scene the
			// purchase happens silently.
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MapMenu")
			{
				RenreVex.UI.MapMenu.MapMenuUI.instance.CloseRestoreLivesWrapper();
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "InGame")
			{
				RenreVex.UI.InGame.InGameUIManager.instance.CloseRestoreLivesWrapper();
			}
		}
		else
		{
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MapMenu")
			{
				// Too few PP in MapMenu also sends the player to the store, but InGame only closes
				// the panel.
				RenreVex.UI.MapMenu.MapMenuUI.instance.CloseRestoreLivesAndOpenStoreWrapper();
			}
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "InGame")
			{
				RenreVex.UI.InGame.InGameUIManager.instance.CloseRestoreLivesWrapper();
			}
		}
	}

	public void LoadMenu()
	{
		// Leaving after a move without winning counts as abandoning the level; otherwise the
		// player goes to the map with no life spent.
		if (GameController.instance.movementMade && !MapManager.instance.win)
		{
			if (SaveManager.save.unlockedLives || SaveManager.save.tempUnlockedLives)
			{
				toLoad = "MapMenu";
				LoadFase();
			}
			else
			{
				// toLoad is set before the confirm panel opens, so a LoadFase call made later
				// reads MapMenu.
				toLoad = "MapMenu";
				bool hasActiveLife = false;
				for (int i = 0; i < SaveManager.save.lives.Length; i++)
				{
					if (SaveManager.save.lives[i].active)
					{
						hasActiveLife = true;
					}
				}
				if (hasActiveLife)
				{
					RenreVex.UI.InGame.InGameUIManager.instance.OpenConfirmWrapper();
				}
				else
				{
					// With no active life left there is nothing to drain, so the dirty flags are
					// cleared and the map loads directly.
					for (int i = 4; i >= 0; i--)
					{
						SaveManager.save.lives[i].dirty = false;
					}
					SceneControl.LoadWrapper("MapMenu");
				}
			}
		}
		else
		{
			for (int i = 4; i >= 0; i--)
			{
				SaveManager.save.lives[i].dirty = false;
			}
			SceneControl.LoadWrapper("MapMenu");
		}
	}

	public void LoadFaseAgain()
	{
		// Set only when the level was won, so a won level reloads straight away without spending a
		// life.
		bool reloadWon = false;
		if (!MapManager.instance.win)
		{
			if (SaveManager.save.unlockedLives || SaveManager.save.tempUnlockedLives)
			{
				toLoad = "InGame";
				// LoadFase counts a level left without losing as a loss.
				LoadFase();
			}
			else
			{
				toLoad = "InGame";
				RenreVex.UI.InGame.InGameUIManager.instance.OpenConfirmWrapper();
			}
		}
		else
		{
			reloadWon = true;
		}
		if (reloadWon)
		{
			FaseControl.LoadFase(FaseControl.curFase, true);
		}
	}

	public void LoadNextFase()
	{
		if (FaseControl.fase.unlocks.Count == 0)
		{
			// With no unlock list, the next level is curFase + 1, capped at 155; for example,
			// curFase 155 gives 156 and returns to the map instead.
			if (FaseControl.curFase + 1 <= 155)
			{
				FaseControl.LoadFase(FaseControl.curFase + 1, true);
			}
			else
			{
				for (int i = 4; i >= 0; i--)
				{
					SaveManager.save.lives[i].dirty = false;
				}
				SceneControl.LoadWrapper("MapMenu");
			}
		}
		else if (FaseControl.fase.unlocks[0] <= 155)
		{
			FaseControl.LoadFase(FaseControl.fase.unlocks[0], true);
		}
		else
		{
			for (int i = 4; i >= 0; i--)
			{
				SaveManager.save.lives[i].dirty = false;
			}
			SceneControl.LoadWrapper("MapMenu");
		}
	}

	/// <summary>
	/// Only "MapMenu" and "InGame" are acted on; any other toLoad value loads nothing, yet a life
	/// is still drained. The life is drained first, so a level loaded again holds the next one.
	/// </summary>
	public void LoadFase()
	{
		LivesControl.DrainLife(true);
		if (toLoad == "MapMenu")
		{
			SceneControl.LoadWrapper("MapMenu");
		}
		if (toLoad == "InGame")
		{
			if (!MapManager.instance.loose)
			{
				SaveManager.save.consecutiveLoses++;
			}
			FaseControl.LoadFase(FaseControl.curFase);
		}
	}

	public void BuyMode(bool on)
	{
		// Turning buy mode off clears the selected block and destroys every arrow shown for it.
		GameController.instance.buyMode = on;
		if (!on)
		{
			GameController.instance.activeBlock = null;
			while (MapManager.instance.map.arrows.Count > 0)
			{
				UnityEngine.Object.Destroy(MapManager.instance.map.arrows[0]);
				// Removing index 0 after each Destroy shrinks the list, so the loop ends once it
				// is empty.
				MapManager.instance.map.arrows.RemoveAt(0);
			}
		}
	}

	public void InsertEnergyBlock()
	{
		// An energy block costs 10 PP; with fewer, only the "not enough" animation plays.
		if (SaveManager.save.powerPoints >= 10L)
		{
			GameController.instance.GenerateEnergyBlock();
			SaveManager.save.powerPoints -= 10L;
			RenreVex.UI.InGame.InGameUIManager.instance.UpdatePPAndWattsValue(-10);
			// The achievement is reported only on first use and only when the player is signed in;
			// the flag is set afterward either way, so the report is tried at most once.
			if (!SaveManager.save.energyBlockAchievement && GooglePlayManager.instance.authenticated)
			{
				UnityEngine.Social.ReportProgress("CgkIp8uMrYgCEAIQJA", 100d, (bool success) => { });
			}
			SaveManager.save.energyBlockAchievement = true;
			RenreVex.UI.InGame.InGameUIManager.instance.OpenEnergyBlockBottomWrapper();
			SaveManager.Save();
		}
		else
		{
			RenreVex.UI.InGame.InGameUIManager.instance.top.notEnoughPP.SetTrigger("NotEnough");
		}
	}

	public void SwitchMaskBlocked()
	{
		StartCoroutine(IESwitchMasks());
	}

	/// <summary>
	/// Toggles the saved maskBlocked flag and the mask on every player in every map, then shows the
	/// matching indicator for one second.
	/// </summary>
	public System.Collections.IEnumerator IESwitchMasks()
	{
		var top = RenreVex.UI.InGame.InGameUIManager.instance.top;
		if (SaveManager.save.maskBlocked)
		{
			SaveManager.save.maskBlocked = false;
			for (int i = 0; i < MapManager.instance.maps.Count; i++)
			{
				for (int j = 0; j < MapManager.instance.maps[i].players.Count; j++)
				{
					MapManager.instance.maps[i].players[j].mask.enabled = true;
				}
			}
			top.maskBlocked.enabled = false;
			// If the indicator is already showing, it is hidden for one frame so that showing it
			// again counts as a new activation.
			if (top.maskOn.activeSelf)
			{
				top.maskOn.SetActive(false);
				yield return null;
			}
			top.maskOn.SetActive(true);
			yield return new UnityEngine.WaitForSeconds(1f);
			top.maskOn.SetActive(false);
		}
		else
		{
			SaveManager.save.maskBlocked = true;
			for (int i = 0; i < MapManager.instance.maps.Count; i++)
			{
				for (int j = 0; j < MapManager.instance.maps[i].players.Count; j++)
				{
					MapManager.instance.maps[i].players[j].mask.enabled = false;
				}
			}
			if (top.maskOff.activeSelf)
			{
				top.maskOff.SetActive(false);
				yield return null;
			}
			top.maskBlocked.enabled = true;
			top.maskOff.SetActive(true);
			yield return new UnityEngine.WaitForSeconds(1f);
			top.maskOff.SetActive(false);
		}
		// Saving happens only after the one-second indicator finishes.
		SaveManager.Save();
		yield return null;
	}

	/// <summary>
	/// Does the same as SetGameStartFromForeground but is static, so it can be called with no
	/// instance; its coroutine therefore runs on MapManager.
	/// </summary>
	public static void SetGameStartFromForegroundStatic()
	{
		for (int i = 0; i < MapManager.instance.maps.Count; i++)
		{
			// Indexes FaseControl.fase.maps with the MapManager loop counter, so both lists must
			// line up; only starter maps are shown and powered.
			if (FaseControl.fase.maps[i].starter)
			{
				MapManager.instance.maps[i].mapsHolder.SetActive(true);
				foreach (TerminalControl terminal in MapManager.instance.maps[i].terminals)
				{
					terminal.StartCoroutine(terminal.BlinkIE(0));
				}
				foreach (RaysControl faser in MapManager.instance.maps[i].fasers)
				{
					faser.GoOn(true);
				}
			}
		}
		// After the maps are set up, input is enabled, the foreground animates out and the camera
		// animates in.
		GameController.instance.active = true;
		RenreVex.UI.InGame.InGameUIManager.instance.top.raycaster.enabled = true;
		RenreVex.UI.InGame.InGameUIManager.instance.misc.foreground.GetComponent<ForegroundControl>().animationOut.SetTrigger("Out");
		RenreVex.UI.InGame.InGameUIManager.instance.misc.camera.SetTrigger("In");
		MapManager.instance.StartCoroutine(RenreVex.MapRelatedFunctions.MapFunctions.FixPlaneDistance());
	}

	public void SetPanelWarningOut(UnityEngine.GameObject main)
	{
		// The given object must carry an Animator with an "Out" trigger.
		main.GetComponent<UnityEngine.Animator>().SetTrigger("Out");
	}

	public void SetGameStartFromForeground()
	{
		for (int i = 0; i < MapManager.instance.maps.Count; i++)
		{
			if (FaseControl.fase.maps[i].starter)
			{
				MapManager.instance.maps[i].mapsHolder.SetActive(true);
				foreach (TerminalControl terminal in MapManager.instance.maps[i].terminals)
				{
					terminal.StartCoroutine(terminal.BlinkIE(0));
				}
				foreach (RaysControl faser in MapManager.instance.maps[i].fasers)
				{
					faser.GoOn(true);
				}
			}
		}
		GameController.instance.active = true;
		RenreVex.UI.InGame.InGameUIManager.instance.top.raycaster.enabled = true;
		RenreVex.UI.InGame.InGameUIManager.instance.misc.foreground.GetComponent<ForegroundControl>().animationOut.SetTrigger("Out");
		RenreVex.UI.InGame.InGameUIManager.instance.misc.camera.SetTrigger("In");
		MapManager.instance.StartCoroutine(RenreVex.MapRelatedFunctions.MapFunctions.FixPlaneDistance());
	}

	public void PlayButton()
	{
		MusicManager.instance.PlayButton();
	}

	public void OpenGoogleCouldSaveUI()
	{
		GooglePlayManager.instance.CustomAwake();
	}

	public void DontAksAboutCloudSave()
	{
		SaveManager.save.canAskAboutCloudSave = false;
		SaveManager.Save();
	}

	public void SwitchCloudSave()
	{
		// Flips the saved flag, then refreshes the main menu so its status display matches.
		if (SaveManager.save.canAskAboutCloudSave)
		{
			SaveManager.save.canAskAboutCloudSave = false;
		}
		else
		{
			SaveManager.save.canAskAboutCloudSave = true;
		}
		SaveManager.Save();
		MainMenuUI.instance.UpdateStatus();
	}

	public void OpenAchievements()
	{
		UnityEngine.Social.ShowAchievementsUI();
	}

	public void OpenLeaderboard()
	{
		UnityEngine.Social.ShowLeaderboardUI();
	}

	public void AcceptPrivacyPolicy()
	{
		// The accepted flag is saved before the panel is hidden.
		SaveManager.save.privacePolicyShowed = true;
		SaveManager.Save();
		IntroAnimation.instance.privacyPolicy.SetActive(false);
	}

	public void OpenPrivacyPolicy()
	{
		IntroAnimation.instance.privacyPolicy.SetActive(true);
	}
}
