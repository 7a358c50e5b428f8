/*
 * Checks the main menu end to end, including first starts and old saves. Each test makes a Run,
 * which is a separate player process with its own save folder. It can seed that folder with a
 * GameData from Existing or with a raw file, then feeds the player a script of wait, show, click
 * and type commands. Assertions then read the numbered show snapshots and the save file the player
 * left behind. Play replaces the output but keeps the folder, so a second Play on the same Run
 * continues from the first one's save.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The main menu, and the loading of old saves.</summary>
	public class MainMenuTests
	{
		/// <summary>The save of a player who has answered the privacy notice and the cloud prompt, and logged in today.</summary>
		internal static GameData Existing(long powerPoints = 0)
		{
			// Both prompt flags are set, so a test that wants the privacy notice or the cloud
			// prompt clears one of them. English is fixed, so label assertions do not depend on
			// the host language; callers vary only powerPoints.
			return new GameData { privacePolicyShowed = true, cloudSaveAsked = true, language = SystemLanguage.English, powerPoints = powerPoints };
		}

		[Fact]
		public void FirstStartSavesANewGamePlaysTheLongIntroAndKeepsThePrivacyAnswer()
		{
			// With no WithSave the save folder is empty, so the player takes the first-start path,
			// and the snapshot at 0.75 s still falls in the long intro.
			Run run = new Run().Play("wait 0.75\nshow\n");
			Assert.Contains("TapToSkip/Text: Tap to skip", run.Shown(0));
			Assert.Contains("Acumulators (Run)", run.Shown(0));
			Assert.DoesNotContain("PrivacyPolicy", run.Shown(0));
			// Reading Save between the two Plays shows what the first start wrote: saveType 1,
			// level 1 open and level 2 locked, with privacePolicyShowed still false because the
			// notice was never answered.
			GameData first = run.Save;
			Assert.Equal(1, first.saveType);
			Assert.False(first.fases[1].locked);
			Assert.True(first.fases[2].locked);
			Assert.False(first.privacePolicyShowed);

			// The next start: the notice ends the long intro until it is accepted; the menu loaded
			// again later plays the short intro.
			run.Play(@"wait 5.8
				show
				click UIFunctions.AcceptPrivacyPolicy
				click UIFunctions.LoadScene MapMenu
				wait 1.5
				click UIFunctions.LoadScene MainMenu
				wait 1.5
				show
				");
			// Shown indexes now count in the second Play's output. Snapshot 0 at 5.8 s has the
			// notice open. Snapshot 1 follows a round trip through the map, where the short intro
			// plays and the accepted notice stays hidden.
			Assert.Contains("PrivacyPolicy/Text:", run.Shown(0));
			Assert.True(run.Save.privacePolicyShowed);
			Assert.Contains("scene: MainMenu", run.Shown(1));
			Assert.DoesNotContain("Tap to skip", run.Shown(1));
			Assert.DoesNotContain("PrivacyPolicy", run.Shown(1));
		}

		// A save that cannot be read starts the game as a first start.
		[Fact]
		public void AnUnreadableSaveStartsAsAFirstStart()
		{
			Run run = new Run();
			// Plain text sits where WithSave would write a serialized GameData, so loading fails
			// and the player falls back to a fresh save with all five lives full.
			System.IO.File.WriteAllText(System.IO.Path.Combine(run.dataPath, "acumulators.dat"), "not a save");
			run.Play("wait 0.75\nshow\n");
			Assert.Contains("TapToSkip/Text: Tap to skip", run.Shown(0));
			Assert.Contains("lives: 1 full, 2 full, 3 full, 4 full, 5 full", run.Shown(0));
		}

		// Old saves
		[Fact]
		public void AnOldSaveIsMovedToTheNewLevelOrderAndGets47Masks()
		{
			GameData old = Existing(12);
			old.saveType = 0;
			// Each row is {old level, score, points}. Level 3 is also opened without a win, the
			// masks are cut to ten, and mask 4 is unlocked.
			int[,] done = { { 1, 40, 3 }, { 2, 30, 2 }, { 6, 20, 1 }, { 16, 10, 0 } };
			for (int i = 0; i < done.GetLength(0); i++)
			{
				Fase fase = old.fases[done[i, 0]];
				fase.locked = false;
				fase.score = done[i, 1];
				fase.points = done[i, 2];
			}
			old.fases[3].locked = false;
			old.masks.RemoveRange(10, old.masks.Count - 10);
			old.masks[4].locked = false;

			// The script only waits 0.1 s, and the assertions rely on the save having been
			// converted and written within that time.
			GameData save = new Run().WithSave(old).Play("wait 0.1\n").Save;
			Assert.Equal(1, save.saveType);
			Assert.Equal(47, save.masks.Count);
			Assert.False(save.masks[4].locked);
			// The mask list grows from 10 to 47. The added masks are locked, while mask 4 keeps
			// its unlocked state.
			Assert.True(save.masks[46].locked);
			Assert.Equal(12, save.powerPoints);
			// Old level -> new level: 1 -> 1, 2 -> 51, 6 -> 58, 16 -> 41; an open level with no win is not kept.
			int[,] moved = { { 1, 40, 3 }, { 51, 30, 2 }, { 58, 20, 1 }, { 41, 10, 0 } };
			for (int i = 0; i < moved.GetLength(0); i++)
			{
				Fase fase = save.fases[moved[i, 0]];
				Assert.False(fase.locked);
				Assert.Equal(moved[i, 1], fase.score);
				Assert.Equal(moved[i, 2], fase.points);
			}
			// The old slots 6 and 16 are locked again once their wins moved, and old level 3, open
			// but never won, is dropped.
			Assert.True(save.fases[6].locked);
			Assert.True(save.fases[16].locked);
			Assert.True(save.fases[3].locked);
			// The first level after a won one opens.
			Assert.False(save.fases[2].locked);
			// Level 2 opens because level 1 is won; its score of -1 sets it apart from a won
			// level.
			Assert.Equal(-1, save.fases[2].score);
		}

		[Fact]
		public void SettingsChangeTheirLabelsAndAreSaved()
		{
			// SwitchSFXVolume and SwitchSpeed are pressed twice, so each steps through two values.
			// The end state is SFX volume 0.1 labelled Low and speed 2 labelled Fast, while one
			// press of SwitchMusicVolume gives 0.5 labelled High.
			Run run = new Run().WithSave(Existing()).Play(@"click MainMenuUI.SwitchSound
				click MainMenuUI.SwitchSFX
				click MainMenuUI.SwitchMusicVolume
				click MainMenuUI.SwitchSFXVolume
				click MainMenuUI.SwitchSFXVolume
				click MainMenuUI.SwitchSpeed
				click MainMenuUI.SwitchSpeed
				click UIFunctions.SwitchCloudSave
				show
				click MainMenuUI.SwitchLanguages
				show
				");
			// Snapshot 0 is before the language switch and snapshot 1 after it, so the same Speed
			// button reads Fast in English and Rapide in French.
			string english = run.Shown(0);
			Assert.Contains("music none (on no, volume 0.5), sound effects off (volume 0.1)", english);
			Assert.Contains("SettingsMenu/Music: Off", english);
			Assert.Contains("SettingsMenu/SFX: Off", english);
			Assert.Contains("SettingsMenu/MusicVolume: High", english);
			Assert.Contains("SettingsMenu/SFXVolume: Low", english);
			Assert.Contains("SettingsMenu/Speed: Fast", english);
			Assert.Contains("SettingsMenu/GooglePlay: Off", english);
			string french = run.Shown(1);
			Assert.Contains("SettingsMenu/LanguageButton: Français", french);
			Assert.Contains("SettingsMenu/Speed: Rapide", french);

			// Every toggle is persisted as well: gameSpeed 2 matches Fast, and SwitchCloudSave
			// cleared canAskAboutCloudSave.
			GameData save = run.Save;
			Assert.False(save.musicOn);
			Assert.False(save.SFXOn);
			Assert.Equal(0.5f, save.musicVolume);
			Assert.Equal(0.1f, save.SFXVolume);
			Assert.Equal(2, save.gameSpeed);
			Assert.False(save.canAskAboutCloudSave);
			Assert.Equal(SystemLanguage.French, save.language);
		}

		[Fact]
		public void MenuTransitionsIgnoreASecondPressWhileRunning()
		{
			// The second click of each pair arrives while the first transition is still running,
			// and it must be dropped. As a result, creditsMenu never appears anywhere in the
			// output.
			Run run = new Run().WithSave(Existing()).Play(@"wait 0.2
				click IntroAnimation.RunExitSequenceWrapper settingsMenu
				click IntroAnimation.RunExitSequenceWrapper creditsMenu
				wait 0.1
				show
				wait 0.85
				show
				click IntroAnimation.RunInSequeceWrapper settingsMenu
				click IntroAnimation.RunExitSequenceWrapper creditsMenu
				wait 0.1
				show
				wait 1.85
				show
				");
			// Snapshot 0, at 0.1 s, catches the main menu fading out. Snapshot 1, 0.85 s later,
			// has settings fading in; snapshots 2 and 3 show the way back.
			Assert.Contains("MainMenu (FadeOut)", run.Shown(0));
			Assert.Contains("SettingsMenu (FadeIn)", run.Shown(1));
			Assert.Contains("SettingsMenu (FadeOut)", run.Shown(2));
			Assert.DoesNotContain("MainMenu (FadeOut)", run.Shown(2));
			Assert.Contains("MainMenu (FadeIn)", run.Shown(3));
			Assert.DoesNotContain("CreditsMenu (", run.output);
		}

		[Fact]
		public void APromoCodeTheServerRefusesIsReportedAsNotAccepted()
		{
			// type enters the code before CheckCheatWrapper submits it. The 20.4 s wait outlasts
			// the check, so snapshot 1 shows the failure.
			Run run = new Run().WithSave(Existing(5)).Play(@"type GIVE50
				click CheatManager.CheckCheatWrapper
				wait 0.1
				show
				wait 20.4
				show
				");
			Assert.Contains("SettingsMenu/CodeAccepted: checking...", run.Shown(0));
			Assert.Contains("SettingsMenu/CodeAccepted: check failed", run.Shown(1));
			Assert.Contains("save: PP 5,", run.Shown(1));
			// A refused code is not recorded, and PP stays at 5.
			Assert.Empty(run.Save.usedCodes);
		}

		[Fact]
		public void SkipIntroFadesOutAndReloadsTheMenuWithTheShortIntro()
		{
			// This is a fresh start again. SkipIntro at 0.5 s fades Background fully in, and after
			// the reload the short intro shows the unanswered notice at once.
			Run run = new Run().Play(@"wait 0.5
				click UIFunctions.SkipIntro Background
				wait 0.1
				show
				wait 1.9
				show
				");
			Assert.Contains("Background (FullFadeIn)", run.Shown(0));
			// The short intro drops the skip button and shows the notice at once (the long one after 5 s).
			Assert.DoesNotContain("Tap to skip", run.Shown(1));
			Assert.Contains("PrivacyPolicy/Text:", run.Shown(1));
		}

		[Fact]
		public void PlayOpensTheMapBehindTheLoadingScreen()
		{
			// At 0.3 s the scene is still MainMenu with the loading screen sliding in. By 1.5 s
			// the map is loaded, the screen has gone and both loading sounds have played.
			Run run = new Run().WithSave(Existing(7)).Play(@"click UIFunctions.LoadScene MapMenu
				wait 0.3
				show
				wait 1.2
				show
				");
			Assert.Contains("scene: MainMenu", run.Shown(0));
			Assert.Contains("LoadingScreen (SlideIn)", run.Shown(0));
			Assert.Contains("LoadingScreen/LoadingText: Loading", run.Shown(0));
			string map = run.Shown(1);
			Assert.Contains("scene: MapMenu", map);
			Assert.DoesNotContain("LoadingScreen", map);
			Assert.Contains("played: loadingIn loadingOut", map);
			Assert.Contains("Top/PowerPoints: 7 PP", map);
			// With the default save from Existing, only level 1 is open.
			Assert.Contains("map: 1 open, 2 locked", map);
		}

		[Fact]
		public void RateOpensTheStorePage()
		{
			Run run = new Run().WithSave(Existing()).Play("click UIFunctions.OpenAppPage\n");
			// Only the scheme and the presence of an id are checked, not the id itself.
			Assert.Matches(@"OpenURL market://details\?id=\w", run.output);
		}
	}
}
