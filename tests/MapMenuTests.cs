/*
 * Checks the level map and the systems around it: lives, daily login, achievements, masks,
 * purchases, ads and Play Games. OnMap seeds a save, usually built on MainMenuTests.Existing, and
 * prefixes ToMap so each script begins once the map is showing. Empty and Won shape single lives
 * and levels before the run. Life timers, the login bonus and the ad limit compare saved ticks or
 * dates with DateTime.Now, so these tests depend on the real clock. Waits of 0.6 s after opening a
 * panel and 0.75 s after closing one let each transition end before the next command.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
	/// <summary>The level map, and the rules of lives, daily login, ads, achievements and masks.</summary>
	public class MapMenuTests
	{
		/// <summary>Play, and wait until the loading screen has left the map.</summary>
		const string ToMap = "click UIFunctions.LoadScene MapMenu\nwait 1.5\n";

		static Run OnMap(GameData save, string script)
		{
			// Each call makes a new Run, so every test starts with its own fresh save folder.
			return new Run().WithSave(save).Play(ToMap + script);
		}

		/// <summary>
		/// Puts a life into the spent state: not active, not dirty, with a 30 minute refill delta
		/// whose clock started minutesAgo minutes before now. For example, a minutesAgo of 1 leaves
		/// about 29 minutes, which the timer shows as 28:5x.
		/// </summary>
		static void Empty(Live life, double minutesAgo)
		{
			life.active = false;
			life.dirty = false;
			life.delta = 30;
			life.time = DateTime.Now.AddMinutes(-minutesAgo).Ticks;
		}

		static void Won(Fase fase, int score, int points)
		{
			// Unlocks the level and records a win with its score and the PP it gave.
			fase.locked = false;
			fase.score = score;
			fase.points = points;
		}

		[Fact]
		public void MapShowsLevelsAndTotalsNearTheViewAndRelockScrollsToTheNewestLevel()
		{
			GameData save = MainMenuTests.Existing(1234);
			save.watts = 2500;
			Won(save.fases[1], 40, 3);
			Won(save.fases[2], 20, 1);
			save.fases[3].locked = false;
			// The saved position keeps the map's visible levels clear of the played ones, so the
			// first snapshot lists no level buttons while the top bar still shows the totals with
			// thousands separators.
			save.mapMenuPosition = 10000;
			// RelockScreen scrolls to the newest open level. After 1.3 s, levels 1 to 6 are
			// listed, and the trailing 5 s leaves time for the new position to be saved before the
			// player exits.
			Run run = OnMap(save, @"show
				click RelockControl.RelockScreen
				wait 1.3
				show
				wait 5
				");
			Assert.Contains("map: \n", run.Shown(0));
			Assert.Contains("Top/ChargeRemaining: 2,500 W", run.Shown(0));
			Assert.Contains("Top/PowerPoints: 1,234 PP", run.Shown(0));
			const string levels = "map: 1 done 3PP, 2 done 1PP, 3 open, 4 locked, 5 locked, 6 locked\n";
			Assert.Contains(levels, run.Shown(1));
			// The scroll position is saved while on the map: the next start opens where it was left.
			run.Play(ToMap + "show\n");
			Assert.Contains(levels, run.Shown(0));
			Assert.InRange(run.Save.mapMenuPosition, 19000f, 20640f);
		}

		// Lives: a life is held when a level starts
		[Fact]
		public void StartingAnOpenLevelHoldsALifeAndLoadsIt()
		{
			GameData save = MainMenuTests.Existing();
			Won(save.fases[1], 40, 3);
			save.fases[2].locked = false;
			// Level 3 is locked, so its click is rejected with an error and does nothing. Level 2
			// then loads.
			Run run = OnMap(save, @"click MapButtons@Fase3.LoadFase
				click MapButtons@Fase2.LoadFase
				wait 1.6
				show
				");
			Assert.Contains("error: Fase3 is not interactable", run.output);
			string level = run.Shown(0);
			Assert.Contains("scene: InGame", level);
			Assert.Contains("StatusPanel/Level: 002", level);
			Assert.Contains("lives: 1 full, 2 full, 3 full, 4 full, 5 in use", level);
			// The held life is the last one. A held life is active and dirty, a full one is active
			// and clean, and a spent one is neither.
			Live held = run.Save.lives[4];
			Assert.True(held.active);
			Assert.True(held.dirty);
		}

		[Fact]
		public void WithNoLifeALevelOpensRestoreLivesWhichRefillsAllFor20PP()
		{
			GameData save = MainMenuTests.Existing(25);
			// All five lives are spent with about 29 minutes left each, so the level click opens
			// the restore panel instead of loading the level.
			foreach (Live life in save.lives) Empty(life, 1);
			Run run = OnMap(save, @"click MapButtons@Fase1.LoadFase
				wait 0.6
				show
				click UIFunctions.RestoreBatteries
				wait 0.75
				show
				");
			string asked = run.Shown(0);
			Assert.Contains("scene: MapMenu", asked);
			Assert.Contains("MapMenuCanvas/RestoreLives/Title: Not enough lifes", asked);
			Assert.Matches(@"Top/Lives/Timer: 28:5\d", asked);
			string restored = run.Shown(1);
			Assert.DoesNotContain("RestoreLives/Title", restored);
			Assert.Contains("lives: 1 full, 2 full, 3 full, 4 full, 5 full", restored);
			Assert.Contains("Top/PowerPoints: 5 PP", restored);
			Assert.Contains("Top/Lives/Full: Full", restored);
			// RestoreBatteries costs 20 PP, taking 25 down to 5, and sets every life back to
			// active and clean.
			GameData after = run.Save;
			Assert.Equal(5, after.powerPoints);
			Assert.All(after.lives, life => Assert.True(life.active && !life.dirty));
		}

		// Lives: refill after the delta
		[Fact]
		public void AnEmptyLifeRefillsOnlyOnceItsDeltaIsOver()
		{
			GameData save = MainMenuTests.Existing();
			// lives[3] is half a minute short of its 30 minute delta and lives[4] half a minute
			// past it. Only lives[4] is full again on entering the map. lives[3] shows 0.5 min
			// left, and the timer reads 00:2x or 00:3x.
			Empty(save.lives[3], 29.5);
			Empty(save.lives[4], 30.5);
			Run run = OnMap(save, "show\n");
			Assert.Contains("lives: 1 full, 2 full, 3 full, 4 empty (0.5 min), 5 full", run.Shown(0));
			Assert.Matches(@"Top/Lives/Timer: 00:[23]\d", run.Shown(0));
			Assert.True(run.Save.lives[4].active);
			Assert.False(run.Save.lives[3].active);
		}

		// Lives: leaving a started level
		[Fact]
		public void LeavingAStartedLevelCostsOneLife()
		{
			// The swipe makes a move inside level 1. LoadMenu then asks for confirmation, and the
			// following LoadFase leaves for the map.
			Run run = OnMap(MainMenuTests.Existing(), @"click MapButtons@Fase1.LoadFase
				wait 1.6
				swipe 2 3 -100 0
				click UIFunctions.LoadMenu
				wait 0.6
				show
				click UIFunctions.LoadFase
				wait 1.6
				show
				");
			Assert.Contains("ConfirmPanel/Warning: You will lose a battery", run.Shown(0));
			string map = run.Shown(1);
			Assert.Contains("scene: MapMenu", map);
			// The spent life is the last one, with its full 30 minutes to go, and no life stays
			// dirty once the level is left.
			Assert.Contains("lives: 1 full, 2 full, 3 full, 4 full, 5 empty (30.0 min)", map);
			Assert.Matches(@"Top/Lives/Timer: 29:5\d", map);
			Assert.Equal(1, run.Save.lives.Count(life => !life.active));
			Assert.DoesNotContain(run.Save.lives, life => life.dirty);
		}

		// Lives: a retry on the last life
		[Fact]
		public void ARetryOnTheLastLifeKeepsTheLevelAndOpensRestoreLives()
		{
			GameData save = MainMenuTests.Existing();
			// Only lives[0] is full, and level 1 holds it. After one swipe, the pause and the
			// retry, the level stays as it was (steps 1) and the restore panel opens instead of a
			// new attempt.
			for (int i = 1; i < 5; i++) Empty(save.lives[i], 1);
			Run run = OnMap(save, @"click MapButtons@Fase1.LoadFase
				wait 1.6
				swipe 2 3 -20 0
				wait 0.5
				click InGameUIManager.OpenPausePanelWrapper
				wait 1
				click UIFunctions.LoadFaseAgain
				wait 1
				click UIFunctions.LoadFase
				wait 2.5
				show
				");
			string level = run.Shown(0);
			Assert.Contains("scene: InGame", level);
			Assert.Contains("level 1: watts 10, steps 1, left 9", level);
			Assert.Contains("InGameCanvas/RestoreLivesPanel/Title: Not enough lifes", level);
			// The retry spent the held life, so all five end neither active nor dirty.
			Assert.All(run.Save.lives, life => Assert.False(life.active || life.dirty));
		}

		// Lives: a life held when the game stopped in a level
		[Fact]
		public void ALifeStillHeldIsSpentOnEnteringTheMap()
		{
			GameData save = MainMenuTests.Existing();
			// An active, dirty life is the state a level leaves behind when the game stops inside
			// it. Entering the map spends that life and starts its 30 minutes from now.
			save.lives[4].active = true;
			save.lives[4].dirty = true;
			save.lives[4].delta = 30;
			save.lives[4].time = DateTime.Now.Ticks;
			Run run = OnMap(save, "show\n");
			Assert.Contains("lives: 1 full, 2 full, 3 full, 4 full, 5 empty (30.0 min)", run.Shown(0));
		}

		[Fact]
		public void DailyLoginBonusOpensAfterMoreThanADayAndGivesOnePP()
		{
			GameData save = MainMenuTests.Existing(3);
			// The last login was just over 24 hours ago, so the bonus panel opens. The claim adds
			// 1 PP (3 to 4), clears earnLoginPP and moves lastLoginDate to now.
			save.lastLoginDate = DateTime.Now.AddHours(-24).AddMinutes(-1);
			Run run = OnMap(save, @"show
				click UIFunctions.ClaimLoginBonus
				click MapMenuUI.CloseDailyLoginWrapper
				wait 0.75
				click MapMenuUI.ReleaseUI
				show
				");
			Assert.Contains("MapMenuCanvas/DailyLogin/Title: Login bonus", run.Shown(0));
			Assert.DoesNotContain("DailyLogin/Title", run.Shown(1));
			Assert.Contains("Top/PowerPoints: 4 PP", run.Shown(1));
			GameData after = run.Save;
			Assert.Equal(4, after.powerPoints);
			Assert.False(after.earnLoginPP);
			Assert.InRange(after.lastLoginDate, DateTime.Now.AddMinutes(-1), DateTime.Now);
		}

		// Daily login: not within 24 h
		[Fact]
		public void NoDailyLoginBonusJustUnderADay()
		{
			GameData save = MainMenuTests.Existing(3);
			// One minute short of 24 hours, so no panel opens and lastLoginDate is left exactly as
			// saved.
			save.lastLoginDate = DateTime.Now.AddHours(-24).AddMinutes(1);
			Run run = OnMap(save, "show\n");
			Assert.DoesNotContain("DailyLogin", run.Shown(0));
			Assert.False(run.Save.earnLoginPP);
			Assert.Equal(save.lastLoginDate, run.Save.lastLoginDate);
		}

		// Achievements: a claim is given once
		[Fact]
		public void AnAchievementIsClaimedOnceForItsPP()
		{
			GameData save = MainMenuTests.Existing(30);
			// 150 W releases achievement 2, and the badge counts one claimable. The first claim
			// adds 1 PP (30 to 31). The second click finds the claim button already inactive,
			// which produces the error expected in the output.
			save.watts = 150;
			Run run = OnMap(save, @"show
				click MapMenuUI.OpenAchievementsWrapper
				wait 0.6
				click UIFunctions@Claim2.ClaimAchievements 2
				click UIFunctions@Claim2.ClaimAchievements 2
				wait 0.1
				show
				");
			Assert.Contains("AchievementBadge/AchievementNumber: 1", run.Shown(0));
			Assert.Contains("error: no active UIFunctions on Claim2", run.output);
			string claimed = run.Shown(1);
			Assert.Contains("Achievements/Achievement2/Claimed: Claimed!", claimed);
			Assert.DoesNotContain("AchievementBadge", claimed);
			Assert.Contains("Top/PowerPoints: 31 PP", claimed);
			GameData after = run.Save;
			Assert.Equal(31, after.powerPoints);
			// The panel numbers achievements from 1, so Achievement2 is achievements[1].
			Assert.True(after.achievements[1].released);
			Assert.True(after.achievements[1].claimed);
		}

		// Achievements: conditions
		[Fact]
		public void AchievementsAreReleasedByTheirConditions()
		{
			GameData save = MainMenuTests.Existing();
			save.unlockedLives = true;             // 1
			save.watts = 4999;                     // 2, 3, 4; not 5 (5000)
			save.fases[5].locked = false;          // 10
			save.fases[50].locked = false;         // 13, 29; not 28 (level 49)
			save.masks[3].locked = false;          // 22 (two masks); not 23 (six)
			save.energyBlockAchievement = true;    // 27
			// Achievement 1 is released by unlockedLives but already claimed, so it shows Claimed!
			// and stays out of the badge count.
			save.achievements[0].claimed = true;
			Run run = OnMap(save, @"click MapMenuUI.OpenAchievementsWrapper
				wait 0.6
				show
				");
			string panel = run.Shown(0);
			Assert.Contains("AchievementBadge/AchievementNumber: 8", panel);
			Assert.Contains("Achievements/Achievement1/Claimed: Claimed!", panel);
			// Only achievements still to claim have a Claim button text, so the numbers matched
			// are exactly the claimable ones, in panel order.
			int[] claimable = Regex.Matches(panel, @"Achievement(\d+)/Claim\d+/Text").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
			Assert.Equal(new[] { 2, 3, 4, 10, 13, 22, 27, 29 }, claimable);
		}

		[Fact]
		public void MaskStoreBuysAMaskAndSetsItOnAnotherColourAndPiecesWearIt()
		{
			// ChangeMaskRight 0 moves colour 0 (Blue) to mask 1, and BuyMask 0 buys it for 15 PP
			// (30 to 15) and selects it. ChangeMaskRight 1 shows the same mask on colour 1 (Red),
			// where it is owned but only offers Set until SetMask 1.
			Run run = OnMap(MainMenuTests.Existing(30), @"click MapMenuUI.OpenMaskStoreWrapper
				wait 0.6
				click MapMenuMasksControl.ChangeMaskRight 0
				click MapMenuMasksControl.BuyMask 0
				click MapMenuMasksControl.ChangeMaskRight 1
				wait 0.1
				show
				click MapMenuMasksControl.SetMask 1
				wait 0.1
				show
				click MapMenuUI.CloseMaskStoreWrapper
				wait 0.75
				click MapButtons@Fase1.LoadFase
				wait 1.6
				show
				");
			string bought = run.Shown(0);
			Assert.Contains("MaskStore/MaskBlue/Title: Mask 1", bought);
			Assert.Contains("MaskStore/MaskBlue/Selected: Selected", bought);
			Assert.Contains("MaskRed/Set/Text: Set", bought);
			Assert.Contains("Top/PowerPoints: 15 PP", bought);
			Assert.Contains("MaskStore/MaskRed/Selected: Selected", run.Shown(1));
			Assert.DoesNotContain("MaskRed/Set/Text", run.Shown(1));
			Assert.Contains("battery 0 blue at (2,3) facing DOWN, moving NONE, mask Mask 1", run.Shown(2));
			GameData after = run.Save;
			Assert.Equal(15, after.powerPoints);
			Assert.False(after.masks[1].locked);
			// selectedMask holds one mask index per colour, five in all, and colours 0 and 1 now
			// wear mask 1.
			Assert.Equal(new[] { 1, 1, 0, 0, 0 }, after.selectedMask);
		}

		// Masks: too few PP
		[Fact]
		public void AMaskCostingMoreThanThePPCannotBeSetAndOpensTheStore()
		{
			// 14 PP is one short of the 15 PP price, so BuyMask 0 leaves the mask locked and
			// unselected and sends the player to the Power Store instead.
			Run run = OnMap(MainMenuTests.Existing(14), @"click MapMenuUI.OpenMaskStoreWrapper
				wait 0.6
				click MapMenuMasksControl.ChangeMaskRight 0
				wait 0.1
				show
				click MapMenuMasksControl.BuyMask 0
				wait 1.3
				show
				");
			string offer = run.Shown(0);
			Assert.Contains("MaskBlue/Price/Value: 15 PP", offer);
			Assert.Contains("MaskBlue/Buy/Text: Buy", offer);
			Assert.DoesNotContain("MaskBlue/Set", offer);
			string store = run.Shown(1);
			Assert.Contains("MapMenuCanvas/Store/Title: Power Store", store);
			Assert.DoesNotContain("MaskStore/Title", store);
			Assert.Contains("Top/PowerPoints: 14 PP", store);
			GameData after = run.Save;
			Assert.Equal(14, after.powerPoints);
			Assert.True(after.masks[1].locked);
			Assert.Equal(0, after.selectedMask[0]);
		}

		[Fact]
		public void ADeclinedPurchaseShowsTheErrorAndGrantsNothing()
		{
			Run run = OnMap(MainMenuTests.Existing(30), @"click MapMenuUI.OpenStoreWrapper
				wait 0.6
				click UIFunctions.BuyPremium
				wait 2
				show
				click MapMenuUI.CloseLoadingStoreWrapper
				wait 0.75
				show
				");
			// After the declined purchase, the error view replaces the loading view. Closing it
			// returns to the Power Store with PP and unlockedLives unchanged.
			Assert.Contains("Billing: purchase of premium_version declined", run.output);
			string error = run.Shown(0);
			Assert.Contains("LoadingStore/Error/Title: Purchase failed", error);
			Assert.DoesNotContain("LoadingStore/Loading", error);
			Assert.DoesNotContain("LoadingStore", run.Shown(1));
			Assert.Contains("MapMenuCanvas/Store/Title: Power Store", run.Shown(1));
			GameData after = run.Save;
			Assert.Equal(30, after.powerPoints);
			Assert.False(after.unlockedLives);
		}

		[Fact]
		public void AWatchedAdGivesTwoPPOnceAndAStoppedOneIsNotShown()
		{
			// The first LoadAds plays a rewarded video to its end. Of the two CheckClaimAds
			// presses, only one pays 2 PP. The later LoadAds, stopped at once by StopAds, shows no
			// video, so exactly one shown line is printed.
			Run run = OnMap(MainMenuTests.Existing(), @"click MapMenuUI.OpenAdvertisementWrapper
				wait 0.6
				click UIFunctions.LoadAds
				wait 0.1
				show
				click UIFunctions.CheckClaimAds
				click UIFunctions.CheckClaimAds
				click UIFunctions.LoadAds
				click UIFunctions.StopAds
				wait 0.3
				show
				");
			Assert.Contains("Advertisement/Complete/Title: Finished", run.Shown(0));
			Assert.Contains("Top/PowerPoints: 2 PP", run.Shown(1));
			Assert.Contains("Advertisement/Loading/Title", run.Shown(1));
			Assert.Single(Regex.Matches(run.output, "Ads: placement 'rewardedVideo' shown"));
			GameData after = run.Save;
			Assert.Equal(2, after.powerPoints);
			Assert.Equal(1, after.showedAds);
			// The new date lies about a day after the watch; the next test keeps such a date in
			// the future to stay within one day's count.
			Assert.InRange(after.dateShowedAds, DateTime.Now.AddHours(23), DateTime.Now.AddHours(24));
		}

		// Ads: daily limit
		[Fact]
		public void TheTwentiethAdOfTheDayIsTheLast()
		{
			GameData save = MainMenuTests.Existing();
			save.showedAds = 19;
			// 19 ads have been seen and the date is still 5 hours ahead. One more ad plays and
			// pays 2 PP, reaching 20, and the next LoadAds shows the limit panel instead of a
			// video.
			save.dateShowedAds = DateTime.Now.AddHours(5);
			Run run = OnMap(save, @"click MapMenuUI.OpenAdvertisementWrapper
				wait 0.6
				click UIFunctions.LoadAds
				wait 0.1
				click UIFunctions.CheckClaimAds
				click UIFunctions.LoadAds
				wait 0.1
				show
				");
			Assert.Single(Regex.Matches(run.output, "Ads: placement 'rewardedVideo' shown"));
			Assert.Contains("Advertisement/LimitReached/Title", run.Shown(0));
			Assert.Equal(2, run.Save.powerPoints);
			Assert.Equal(20, run.Save.showedAds);
		}

		[Fact]
		public void NoRandomAdOnTheMapBeforeLevel10AndAnOpenedOnePlays()
		{
			// With only level 1 open, no random ad appears by itself. ShowAdsWrapper forces one on
			// the 'video' placement, and closing it then ReleaseUI clears the panel.
			Run run = OnMap(MainMenuTests.Existing(), @"show
				click RandomAdsControl.ShowAdsWrapper
				wait 0.9
				show
				click MapMenuUI.CloseRandomAdvertisementWrapper
				wait 0.75
				click MapMenuUI.ReleaseUI
				show
				");
			Assert.DoesNotContain("RandomAdvertisement", run.Shown(0));
			Assert.Contains("Ads: placement 'video' shown", run.output);
			Assert.Contains("RandomAdvertisement/Complete/Title", run.Shown(1));
			Assert.DoesNotContain("RandomAdvertisement", run.Shown(2));
		}

		[Fact]
		public void TheCloudPromptSignsInToPlayGames()
		{
			GameData save = MainMenuTests.Existing(15);
			// With cloudSaveAsked false, the cloud prompt opens on the map, and signing in through
			// it sets cloudSave. The 15 PP buys exactly one mask, the second owned, which is
			// reported as the two-masks achievement.
			save.cloudSaveAsked = false;
			Run run = OnMap(save, @"show
				click UIFunctions.OpenGoogleCouldSaveUI
				wait 0.1
				show
				click MapMenuUI.CloseCloudSaveWrapper
				wait 0.75
				click MapMenuUI.ReleaseUI
				click MapMenuUI.OpenMaskStoreWrapper
				wait 0.6
				click MapMenuMasksControl.ChangeMaskRight 0
				click MapMenuMasksControl.BuyMask 0
				click MapMenuUI.CloseMaskStoreWrapper
				wait 0.75
				click MapMenuUI.OpenPlayServicesWrapper
				wait 0.6
				click UIFunctions.OpenAchievements
				click UIFunctions.OpenLeaderboard
				");
			Assert.Contains("CloudSave/Authenticate/Title: Login to Play Games", run.Shown(0));
			Assert.Contains("Play Games: signed in as Local Player", run.output);
			Assert.Contains("CloudSave/Successful/Title: Successful", run.Shown(1));
			// The second mask, bought while signed in, is reported.
			Assert.Contains("Play Games achievements (1 recorded)\n  ACHIEVEMENT_ID_2_MASKS: 100%", run.output);
			Assert.Contains("Play Games leaderboards (", run.output);
			Assert.True(run.Save.cloudSave);
		}

		// Silent sign-in at start
		[Fact]
		public void CloudSaveWritesTheSaveToTheSlotAndReadsItBack()
		{
			GameData save = MainMenuTests.Existing(30);
			save.cloudSave = true;
			// The extra 0.8 s after reaching the map gives the sign-in at start time to finish
			// before the Play Services panel opens.
			const string playServices = ToMap + "wait 0.8\nclick MapMenuUI.OpenPlayServicesWrapper\nwait 0.6\n";
			Run run = new Run().WithSave(save).Play(playServices + "click GPG_CloudSaveSystem.SaveToCloud\n");
			Assert.Contains("Play Games: signed in as Local Player", run.output);
			Assert.Contains("Play Games: cloud slot acumulators_save written", run.output);

			// The same player on a new device.
			GameData fresh = MainMenuTests.Existing(0);
			fresh.cloudSave = true;
			// WithSave overwrites the local file on the same Run with 0 PP, so the 30 PP in
			// snapshot 0 can only come from the slot written by the first Play.
			run.WithSave(fresh).Play(playServices + @"click GPG_CloudSaveSystem.showUI
				click GPG_CloudSaveSystem.LoadFromCloud
				show
				");
			Assert.Contains("slot picker \"Local Player's saves\" selected slot acumulators_save", run.output);
			Assert.Contains("save: PP 30,", run.Shown(0));
		}

		[Fact]
		public void EveryPanelOpensAndCloses()
		{
			GameData save = MainMenuTests.Existing(5);
			save.fases[156].locked = false;
			save.mapMenuPosition = -20000;
			// Level 156 is open and the view is scrolled so its button is shown; its click opens
			// Coming soon instead of a level. Each panel is then opened, snapshotted and closed in
			// turn. RestoreBatteries with 5 PP, under its 20 PP price, opens the store instead.
			Run run = OnMap(save, @"click MapButtons@Fase156.LoadFase
				wait 0.6
				show
				click MapMenuUI.CloseComingSoonWrapper
				wait 0.75
				click MapMenuUI.OpenStoreWrapper
				wait 0.6
				show
				click MapMenuUI.CloseStoreWrapper
				wait 0.75
				click MapMenuUI.OpenAchievementsWrapper
				wait 0.6
				show
				click MapMenuUI.CloseAchievementsWrapper
				wait 0.75
				click MapMenuUI.OpenAdvertisementWrapper
				wait 0.6
				show
				click MapMenuUI.CloseAdvertisementWrapper
				wait 0.75
				click MapMenuUI.OpenMaskStoreWrapper
				wait 0.6
				show
				click MapMenuUI.CloseMaskStoreWrapper
				wait 0.75
				click MapMenuUI.OpenRestoreLivesWrapper
				wait 0.6
				show
				click UIFunctions.RestoreBatteries
				wait 1.3
				show
				click MapMenuUI.CloseStoreWrapper
				wait 0.75
				click MapMenuUI.OpenPlayServicesWrapper
				wait 0.6
				show
				click MapMenuUI.ClosePlayServicesWrapper
				wait 0.75
				click MapMenuUI.OpenCloudSaveWrapper
				wait 0.6
				show
				click UIFunctions.DontAksAboutCloudSave
				click MapMenuUI.CloseCloudSaveWrapper
				wait 0.75
				click MapMenuUI.ReleaseUI
				wait 0.1
				show
				");
			string[] titles = {
				"MapMenuCanvas/ComingSoon/Title: Coming soon!",
				"MapMenuCanvas/Store/Title: Power Store",
				"MapMenuCanvas/Achievements/Title: Achievements",
				"MapMenuCanvas/Advertisement/Title: Gain Power Points",
				"MapMenuCanvas/MaskStore/Title: Mask Store",
				"MapMenuCanvas/RestoreLives/Title: Not enough lifes",
				// Too few PP to restore the lives: the store instead.
				"MapMenuCanvas/Store/Title: Power Store",
				"MapMenuCanvas/PlayServices/Title: Play Games Services",
				"CloudSave/Authenticate/Title: Login to Play Games",
			};
			// Each snapshot must hold exactly one panel title, so a panel that failed to close
			// would add a second match.
			for (int i = 0; i < titles.Length; i++)
			{
				string shown = run.Shown(i);
				Assert.Contains(titles[i], shown);
				Assert.Single(Regex.Matches(shown, @"MapMenuCanvas/\w+/Title|CloudSave/\w+/Title"));
			}
			// The last snapshot comes after ReleaseUI: no title remains and the dark backdrop
			// fades out. DontAksAboutCloudSave cleared canAskAboutCloudSave, and no PP were spent
			// along the way.
			string released = run.Shown(titles.Length);
			Assert.DoesNotMatch(@"MapMenuCanvas/\w+/Title|CloudSave/", released);
			Assert.Contains("BlackBackground (PartialFadeOut)", released);
			Assert.Equal(5, run.Save.powerPoints);
			Assert.False(run.Save.canAskAboutCloudSave);
		}
	}
}
