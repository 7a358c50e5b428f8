using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using RenreVex.MapRelatedFunctions;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The InGame scene through the player, and the board rules they rest on.
	/// Level maps: player/InGameLevels.cs.
	/// </summary>
	public class InGameTests
	{
		// Winning moves of the shipped levels, with waits long enough for the pieces to stop.
		// Level 1: Down, 2 cells.
		const string Level1Win = "key Down\nwait 0.8\n";
		// Level 3: Left pushes the energy block to the cable, Left, Down over the trap floor: 5 cells.
		const string Level3Win = "key Left\nwait 1.2\nkey Left\nwait 0.8\nkey Down\nwait 0.8\n";
		// Level 4: tap the clockwise gear, Down, Left, tap the counter-clockwise gear, Left, Down: 9 steps.
		const string Level4Win = "tap 5 3\nwait 1\nkey Down\nwait 0.8\nkey Left\nwait 1\ntap 2 1\nwait 1\nkey Left\nwait 0.6\nkey Down\nwait 0.6\n";
		// Level 6: past the foreground, Down (stopped by the laser), Up, Left (switch off), Right, Down: 10 cells.
		const string Level6Start = "click UIFunctions.SetGameStartFromForeground\nwait 1\nkey Down\nwait 0.5\nkey Up\nwait 0.5\n";
		const string Level6End = "key Left\nwait 0.8\nkey Right\nwait 0.8\nkey Down\nwait 1.2\n";
		const string Level6Detour = "key Down\nwait 0.5\nkey Up\nwait 0.5\n";

		/// <summary>A player who answered the start-up prompts and logged in today, with these levels open.</summary>
		static GameData NewSave(params int[] open)
		{
			GameData save = MainMenuTests.Existing();
			foreach (int level in open)
			{
				save.fases[level].locked = false;
			}
			return save;
		}

		/// <summary>Main menu -> map -> the level's button -> InGame, ready for input.</summary>
		static string Enter(int level)
		{
			return "click UIFunctions.LoadScene MapMenu\nwait 1.2\nclick MapButtons@Fase" + level + ".LoadFase\nwait 2\n";
		}

		static Run Play(GameData save, int level, string moves)
		{
			return new Run().WithSave(save).Play(Enter(level) + moves);
		}

		/// <summary>Row y of the printed code grid, cells joined by one space (e.g. "# F F B #").</summary>
		static string CodesRow(string shown, int y)
		{
			int start = shown.IndexOf("codes (top row first):", StringComparison.Ordinal);
			Assert.True(start >= 0, shown);
			Match row = Regex.Match(shown.Substring(start), "^  y" + y + " +(.*)$", RegexOptions.Multiline);
			Assert.True(row.Success, shown);
			return Regex.Replace(row.Groups[1].Value.Trim(), " +", " ");
		}

		// ---------------------------------------------------------------- the jobs

		// The board is mounted from the level image; the status panel shows record and level;
		// the level's foreground holds the game until it is tapped away.
		[Fact]
		public void LevelIsMountedBehindItsForegroundUntilTapped()
		{
			GameData save = NewSave(6);
			save.fases[6].score = 7;
			save.fases[6].points = 1;
			Run run = Play(save, 6, "show\nkey Down\nwait 0.5\nclick UIFunctions.SetGameStartFromForeground\nwait 1\nshow\n");

			string behind = run.Shown(0);
			Assert.Contains("level 6: watts 15, steps 0, left 15, won no, lost no, paused no, input off", behind);
			Assert.Contains("map 0 (type 2, 5x7), current, hidden", behind);
			Assert.Contains("ForegroundCanvas/Caption3: Tap to start", behind);
			Assert.Contains("Top/StatusPanel/Record: Record: 7 W", behind);
			Assert.Contains("Top/StatusPanel/Level: 006", behind);
			Assert.Equal("# F F B #", CodesRow(behind, 5));
			Assert.Equal(". S . F .", CodesRow(behind, 4));
			Assert.Equal(". . W L W", CodesRow(behind, 3));
			Assert.Equal(". . . T .", CodesRow(behind, 0));
			Assert.Contains("battery 0 blue at (3,5) facing DOWN", behind);
			Assert.Contains("terminal 0 blue at (3,0), front (3,1), piece must face DOWN: waiting", behind);
			Assert.Contains("laser 0 at (3,3): on", behind);
			Assert.Contains("laser switch 0 at (1,4), switched from (1,5): on", behind);
			Assert.Contains("walls: Wall 0 (0,5), Wall 0 (3,6), Wall 0 (4,5)", behind);
			Assert.Contains("floors 14:", behind);

			// The key pressed behind the foreground did nothing; the tap shows the board and gives input.
			string started = run.Shown(1);
			Assert.Contains("steps 0, left 15, won no, lost no, paused no, input on", started);
			Assert.Contains("map 0 (type 2, 5x7), current\n", started);
			Assert.DoesNotContain("ForegroundCanvas", started);
			Assert.Contains("battery 0 blue at (3,5) facing DOWN", started);
		}

		// A key slides every piece until it stops, lights the floors it crosses, one watt a cell.
		[Fact]
		public void KeySlidesEveryPieceLightsFloorsAndCostsAWattACell()
		{
			Run run = Play(NewSave(2), 2, "key Down\nwait 0.8\nshow\n");
			string shown = run.Shown(0);
			Assert.Contains("level 2: watts 25, steps 4, left 21", shown);
			Assert.Contains("battery 0 blue at (1,1) facing DOWN, moving NONE", shown);
			Assert.Contains("battery 1 red at (3,1) facing DOWN, moving NONE", shown);
			Assert.Matches(@"floors 16: lit by pieces 4 \(\(1,1\) lit #\w+, \(1,2\) lit #\w+, \(3,1\) lit #\w+, \(3,2\) lit #\w+\)", shown);
			Assert.Contains("InGameCanvas/Top/WattsCounter: 21 W", shown);
		}

		// A swipe on a piece moves that piece only. It stops in front of the terminal of the
		// other colour, which lights red (wrong colour).
		[Fact]
		public void SwipeMovesOnlyThatPiece()
		{
			Run run = Play(NewSave(2), 2, "swipe 1 3 0 -20\nwait 0.8\nshow\n");
			string shown = run.Shown(0);
			Assert.Contains("steps 2, left 23, won no", shown);
			Assert.Contains("battery 0 blue at (1,1) facing DOWN, moving NONE", shown);
			Assert.Contains("battery 1 red at (3,3) facing DOWN, moving NONE", shown);
			Assert.Contains("terminal 0 red at (1,0), front (1,1), piece must face DOWN: wrong colour (red)", shown);
			Assert.Contains("terminal 1 blue at (3,0), front (3,1), piece must face DOWN: waiting", shown);
		}

		// A tap on nothing ends there; the next press starts anew. A block bought afterwards
		// stays on its cell until it is dragged.
		[Fact]
		public void ATapOnNothingEndsTheTouch()
		{
			GameData save = NewSave(4);
			save.powerPoints = 10;
			Run run = Play(save, 4, "tap 4 1\nwait 0.3\nclick UIFunctions.InsertEnergyBlock\nclick UIFunctions.BuyMode true\nwait 0.3\nshow\n");
			Assert.Contains("energy block 0 at (1,1), moving NONE", run.Shown(0));
		}

		// Every piece in its terminal wins: points by watts left, record, unlocks, totals,
		// the win animation and the pause panel with the results.
		[Fact]
		public void WinScoresSavesUnlocksAndShowsTheResults()
		{
			GameData save = NewSave();
			save.powerPoints = 4;
			save.watts = 30;
			save.consecutiveLoses = 2;
			Run run = Play(save, 1, "key Down\nwait 5.5\nshow\n");

			string shown = run.Shown(0);
			Assert.Contains("level 1: watts 10, steps 2, left 8, won yes, lost no, paused yes", shown);
			Assert.Contains("result: 8 W left, 3 PP made", shown);
			Assert.Contains("battery 0 blue at (2,1) facing DOWN, moving NONE, no mask chosen, in terminal", shown);
			Assert.Contains("terminal 0 blue at (2,0), front (2,1), piece must face DOWN: connected (green)", shown);
			Assert.Contains("Top/GameWon/GameWonText: Game Won", shown);
			Assert.Contains("InGameCanvas/Top/WattsCounter: 0 W", shown);
			Assert.Contains("InGameCanvas/PausePanel/Watts: + 8 W", shown);
			Assert.Contains("InGameCanvas/PausePanel/Points: + 3 PP", shown);
			Assert.Contains("PauseBottomPanel/PauseText: Game Won", shown);
			Assert.Contains("PausePanel/NextButton/Text: Next", shown);

			GameData after = run.Save;
			Assert.Equal(8, after.fases[1].score);
			Assert.Equal(3, after.fases[1].points);
			Assert.Equal(7, after.powerPoints);
			Assert.Equal(38, after.watts);
			Assert.Equal(0, after.consecutiveLoses);
			Assert.False(after.fases[2].locked);
			Assert.False(after.fases[3].locked);
			Assert.True(after.fases[4].locked);
		}

		// Falling off the board loses; fails and losses in a row are counted; the third loss in
		// a row opens the energy-block tutorial on the next start of a level.
		[Fact]
		public void FallingOffLosesAndTheThirdLossInARowOpensTheTutorial()
		{
			GameData save = NewSave();
			save.fails = 4;
			save.consecutiveLoses = 2;
			Run run = Play(save, 1, "key Up\nwait 2\nshow\nclick UIFunctions.LoadFaseAgain\nwait 0.8\nclick UIFunctions.LoadFase\nwait 2.5\nshow\n");

			string lost = run.Shown(0);
			Assert.Contains("level 1: watts 10, steps 1, left 9, won no, lost yes, paused yes", lost);
			Assert.Contains("battery 0 blue at (2,4) facing DOWN, moving NONE, no mask chosen, fell off the board", lost);
			Assert.Contains("save: PP 0, watts 0, fails 5, consecutive loses 3", lost);
			Assert.Contains("Top/GameLost/GameLostText: Game Over", lost);
			Assert.Contains("PauseBottomPanel/PauseText: Game Over", lost);

			string again = run.Shown(1);
			Assert.Contains("level 1: watts 10, steps 0, left 10, won no, lost no", again);
			Assert.Contains("map 0 (type 1, 6x5), current, hidden", again);
			Assert.Contains("ForegroundCanvas/Caption3: Tap to close", again);
			Assert.Contains("fails 5, consecutive loses 0", again);
		}

		// A retry with unlimited lives counts one loss, not two.
		[Fact]
		public void ARetryWithUnlimitedLivesCountsOneLoss()
		{
			GameData save = NewSave();
			save.unlockedLives = true;
			Run run = Play(save, 1, "swipe 2 3 -20 0\nwait 0.5\nclick UIFunctions.LoadFaseAgain\nwait 2.5\nshow\n");
			Assert.Contains("level 1: watts 10, steps 0, left 10, won no, lost no", run.Shown(0));
			Assert.Contains("consecutive loses 1", run.Shown(0));
		}

		// An energy block is pushed until it stops, and then blocks the piece; a trap floor
		// drops once the piece has left it.
		[Fact]
		public void EnergyBlockIsPushedAndTheTrapFloorDropsBehindThePiece()
		{
			Run run = Play(NewSave(3), 3, "key Left\nwait 1.2\nshow\nkey Left\nwait 0.8\nshow\nkey Down\nwait 1.5\nshow\n");

			string pushed = run.Shown(0);
			Assert.Contains("steps 1, left 19", pushed);
			Assert.Contains("battery 0 blue at (4,3) facing DOWN, moving NONE", pushed);
			Assert.Contains("energy block 0 at (1,3), moving NONE", pushed);
			Assert.Equal("# E F F B F", CodesRow(pushed, 3));

			string blocked = run.Shown(1);
			Assert.Contains("steps 3, left 17", blocked);
			Assert.Contains("battery 0 blue at (2,3) facing DOWN, moving NONE", blocked);
			Assert.Contains("energy block 0 at (1,3), moving NONE", blocked);
			Assert.Contains("trap floor 0 at (2,2): waiting", blocked);
			Assert.Equal(". . ^ . . .", CodesRow(blocked, 2));

			string down = run.Shown(2);
			Assert.Contains("steps 5, left 15, won yes", down);
			Assert.Contains("battery 0 blue at (2,1) facing DOWN, moving NONE, no mask chosen, in terminal", down);
			Assert.Contains("trap floor 0 at (2,2): dropped", down);
			Assert.Equal(". . . . . .", CodesRow(down, 2));
		}

		// The energy-block panel, buying a block for 10 PP, buy mode and a drag to place it;
		// with too few PP the warning shows and nothing is bought.
		[Fact]
		public void EnergyBlockIsBoughtAndPlacedAndRefusedWhenPPAreShort()
		{
			GameData save = NewSave();
			save.powerPoints = 12;
			Run run = Play(save, 1, @"click InGameUIManager.OpenEnergyBlockWrapper
				wait 1
				show
				click UIFunctions.InsertEnergyBlock
				wait 0.2
				show
				click UIFunctions.BuyMode true
				click InGameUIManager.CloseEnergyBlockWrapper
				wait 1
				swipe 1 1 1 1
				wait 0.5
				click UIFunctions.BuyMode false
				wait 0.3
				show
				click InGameUIManager.OpenEnergyBlockWrapper
				wait 1
				click UIFunctions.InsertEnergyBlock
				wait 0.1
				show
				");

			string panel = run.Shown(0);
			Assert.Contains("paused yes", panel);
			Assert.Contains("EnergyBlockPanel/Title: Insert Energy Block?", panel);
			Assert.DoesNotContain("energy block 0", panel);

			string bought = run.Shown(1);
			Assert.Contains("save: PP 2,", bought);
			Assert.Contains("energy block 0 at (1,1), moving NONE", bought);
			Assert.Contains("InGameCanvas/Top/ExtraPP:  -10 PP", bought);
			Assert.Contains("EnergyBlockBottomPanel/Hint: Drag the Energy Block to the desired position", bought);

			string placed = run.Shown(2);
			Assert.Contains("paused no, input on, buy mode no", placed);
			Assert.Contains("energy block 0 at (2,2), moving NONE", placed);
			Assert.DoesNotContain("EnergyBlockPanel/", placed);

			string refused = run.Shown(3);
			Assert.Contains("save: PP 2,", refused);
			Assert.Contains("NotEnoughPP (NotEnough)", refused);
			Assert.DoesNotContain("energy block 1", refused);
			Assert.Equal(2, run.Save.powerPoints);
		}

		// The pause panel: open/close, the in-game settings, the store over it, leaving with the
		// confirm panel (a life is at stake after a swipe), retry, and next after a win.
		[Fact]
		public void PausePanelSettingsStoreConfirmRetryAndNext()
		{
			Run run = Play(NewSave(), 1, @"swipe 2 3 -20 0
				wait 0.5
				click InGameUIManager.OpenPausePanelWrapper
				wait 1
				show
				click InGameUIManager.SwitchSound
				click InGameUIManager.SwitchMusicVolume
				click InGameUIManager.SwitchSFX
				click InGameUIManager.SwitchSFXVolume
				wait 0.2
				show
				click InGameUIManager.OpenStoreOnTopOfPauseWrapper
				wait 1
				show
				click InGameUIManager.CloseStoreOnTopOfPauseWrapper
				wait 1
				click UIFunctions.LoadMenu
				wait 1
				show
				click InGameUIManager.CloseConfirmWrapper
				wait 1
				click InGameUIManager.ClosePausePanelWrapper
				wait 1.2
				show
				click InGameUIManager.OpenPausePanelWrapper
				wait 1
				click UIFunctions.LoadFaseAgain
				wait 1
				click UIFunctions.LoadFase
				wait 2.5
				show
				key Down
				wait 5.5
				click UIFunctions.LoadNextFase
				wait 2.5
				show
				");

			string paused = run.Shown(0);
			Assert.Contains("level 1: watts 10, steps 1, left 9, won no, lost no, paused yes, input off", paused);
			Assert.Contains("PauseBottomPanel/PauseText: Game Paused", paused);
			Assert.Contains("PauseBottomPanel/MusicButton: On", paused);
			Assert.Contains("PauseBottomPanel/MusicVolume: Medium", paused);

			string settings = run.Shown(1);
			Assert.Contains("sound: music none (on no, volume 0.5), sound effects off (volume 0.5)", settings);
			Assert.Contains("PauseBottomPanel/MusicButton: Off", settings);
			Assert.Contains("PauseBottomPanel/MusicVolume: High", settings);
			Assert.Contains("PauseBottomPanel/SFXButton: Off", settings);
			Assert.Contains("PauseBottomPanel/SFXVolume: High", settings);

			Assert.Contains("InGameCanvas/StorePanel/Title: Power Store", run.Shown(2));
			Assert.Contains("PauseBottomPanel/PauseText: Game Paused", run.Shown(2));

			string confirm = run.Shown(3);
			Assert.Contains("scene: InGame", confirm);
			Assert.DoesNotContain("StorePanel", confirm);
			Assert.Contains("ConfirmPanel/Warning: You will lose a battery", confirm);

			string closed = run.Shown(4);
			Assert.Contains("steps 1, left 9, won no, lost no, paused no, input on", closed);
			Assert.DoesNotContain("ConfirmPanel", closed);
			Assert.DoesNotContain("PauseText", closed);

			string retried = run.Shown(5);
			Assert.Contains("level 1: watts 10, steps 0, left 10, won no, lost no, paused no", retried);
			Assert.Contains("battery 0 blue at (2,3) facing DOWN", retried);

			Assert.Contains("level 2: watts 25, steps 0, left 25, won no", run.Shown(6));

			GameData after = run.Save;
			Assert.False(after.musicOn);
			Assert.False(after.SFXOn);
			Assert.Equal(0.5f, after.musicVolume);
			Assert.Equal(0.5f, after.SFXVolume);
			Assert.Equal(8, after.fases[1].score);
		}

		// The mask switch hides or shows the masks on the pieces, and is saved.
		[Fact]
		public void MaskSwitchShowsAndHidesTheMasksOnThePieces()
		{
			GameData save = NewSave();
			save.masks[3].locked = false;
			save.selectedMask[0] = 3;
			save.maskBlocked = true;
			Run run = Play(save, 1, "show\nclick UIFunctions.SwitchMaskBlocked\nwait 0.3\nshow\nwait 0.8\nclick UIFunctions.SwitchMaskBlocked\nwait 0.3\nshow\nwait 0.8\n");

			Assert.Contains("battery 0 blue at (2,3) facing DOWN, moving NONE, mask hidden", run.Shown(0));
			Assert.Contains("battery 0 blue at (2,3) facing DOWN, moving NONE, mask Mask 3", run.Shown(1));
			Assert.Contains("Top/MasksOn/MasksOnText: Masks On", run.Shown(1));
			Assert.Contains("battery 0 blue at (2,3) facing DOWN, moving NONE, mask hidden", run.Shown(2));
			Assert.Contains("Top/MasksOff/MasksOffText: Masks Off", run.Shown(2));
			Assert.True(run.Save.maskBlocked);
		}

		// Menu music on the map, game music in a level, at the saved volume; sound effects
		// only while they are on.
		[Fact]
		public void MusicFollowsTheSceneAndSoundEffectsPlayOnlyWhenOn()
		{
			GameData save = NewSave();
			save.musicVolume = 0.1f;
			save.SFXVolume = 0.5f;
			save.SFXOn = false;
			Run run = new Run().WithSave(save).Play(@"click UIFunctions.LoadScene MapMenu
				wait 1.2
				show
				click MapButtons@Fase1.LoadFase
				wait 2
				key Left
				wait 0.5
				show
				click InGameUIManager.OpenPausePanelWrapper
				wait 1
				click InGameUIManager.SwitchSFX
				click InGameUIManager.ClosePausePanelWrapper
				wait 1.2
				key Right
				wait 0.6
				show
				");

			Assert.Contains("scene: MapMenu\nsound: music menu music (on yes, volume 0.1), sound effects off (volume 0.5)\n", run.Shown(0));
			string off = run.Shown(1);
			Assert.Contains("steps 1,", off);
			Assert.Contains("sound: music game music (on yes, volume 0.1), sound effects off (volume 0.5)\n", off);
			string on = run.Shown(2);
			Assert.Contains("steps 3,", on);
			Assert.Matches(@"sound: music game music \(on yes, volume 0.1\), sound effects on \(volume 0.5\), played: .*\bswipe\b", on);
		}

		// Lit floors keep changing colour; the win lights every floor.
		[Fact]
		public void LitFloorsCycleAndTheWinLightsEveryFloor()
		{
			Run run = Play(NewSave(), 1, "key Down\nwait 1\nshow\nwait 0.3\nshow\n");
			Regex floors = new Regex(@"floors 21: lit by pieces 2 \(\(2,1\) lit (#\w+), \(2,2\) lit (#\w+)\), lit by the win 19\n");
			Match first = floors.Match(run.Shown(0));
			Match second = floors.Match(run.Shown(1));
			Assert.True(first.Success, run.Shown(0));
			Assert.True(second.Success, run.Shown(1));
			Assert.NotEqual(first.Groups[2].Value, second.Groups[2].Value);
		}

		// ---------------------------------------------------------------- the rules

		// MapFunctions.ExtractMap decodes each pixel by exact RGB (alpha ignored) into a code;
		// anything not in the table is void.
		[Theory]
		[InlineData(255, 255, 255, Codes.VOID)]
		[InlineData(200, 200, 200, Codes.FLOOR)]
		[InlineData(0, 0, 0, Codes.CABLE)]
		[InlineData(255, 190, 0, Codes.ENERGY_BLOCK)]
		[InlineData(200, 200, 0, Codes.TRAP_FLOOR)]
		[InlineData(101, 100, 150, Codes.PURPLE_DUCT_U)]
		[InlineData(104, 100, 150, Codes.PURPLE_DUCT_L)]
		[InlineData(190, 150, 0, Codes.YELLOW_DUCT)]
		[InlineData(3, 0, 255, Codes.BATTERY_B_D)]
		[InlineData(255, 2, 0, Codes.BATTERY_R_R)]
		[InlineData(1, 0, 150, Codes.TERMINAL_B_U)]
		[InlineData(150, 4, 0, Codes.TERMINAL_R_L)]
		[InlineData(255, 100, 1, Codes.GEAR_CW_U)]
		[InlineData(255, 100, 8, Codes.GEAR_CCW_L)]
		[InlineData(255, 255, 151, Codes.FASER_SWITCH_U)]
		[InlineData(255, 255, 155, Codes.FASER_SIDES)]
		[InlineData(201, 200, 200, Codes.VOID)]
		[InlineData(5, 0, 255, Codes.VOID)]
		public void ColourDecodesToItsCode(int r, int g, int b, Codes code)
		{
			Info map = Decode(1, new Color32((byte)r, (byte)g, (byte)b, 0), new Color32((byte)r, (byte)g, (byte)b, 255));
			Assert.Equal(code, MapFunctions.GetCode(0, 0, map));
			Assert.Equal(code, MapFunctions.GetCode(0, 1, map));
		}

		// GetCode reads cell x + width * y with y = 0 the image's bottom row, and void outside the grid.
		[Fact]
		public void GetCodeReadsTheGridBottomUpAndVoidOutsideIt()
		{
			Color32 floor = new Color32(200, 200, 200, 255), cable = new Color32(0, 0, 0, 255), trap = new Color32(200, 200, 0, 255);
			// Top row first: cable floor / floor trap / trap cable
			Info map = Decode(2, cable, floor, floor, trap, trap, cable);
			Assert.Equal(2, map.size.x);
			Assert.Equal(3, map.size.y);
			Assert.Equal(Codes.TRAP_FLOOR, MapFunctions.GetCode(0, 0, map));
			Assert.Equal(Codes.CABLE, MapFunctions.GetCode(1, 0, map));
			Assert.Equal(Codes.TRAP_FLOOR, MapFunctions.GetCode(1, 1, map));
			Assert.Equal(Codes.CABLE, MapFunctions.GetCode(0, 2, map));
			Assert.Equal(Codes.VOID, MapFunctions.GetCode(-1, 0, map));
			Assert.Equal(Codes.VOID, MapFunctions.GetCode(2, 0, map));
			Assert.Equal(Codes.VOID, MapFunctions.GetCode(0, 3, map));
			Assert.Equal(Codes.VOID, MapFunctions.GetCode(0, -1, map));
			// Floats: bounds are tested before truncation.
			Assert.Equal(Codes.CABLE, MapFunctions.GetCode(1.9f, 0.5f, map));
			Assert.Equal(Codes.VOID, MapFunctions.GetCode(-0.5f, 0f, map));
			Assert.Equal(Codes.VOID, MapFunctions.GetCode(2f, 0f, map));
			// Neighbours: only the neighbour is bounds-checked; past an edge is void, not the next row.
			Assert.Equal(Codes.FLOOR, MapFunctions.GetCode(0, 0, Directions.UP, map));
			Assert.Equal(Codes.VOID, MapFunctions.GetCode(0, 1, Directions.LEFT, map));
			Assert.Equal(Codes.VOID, MapFunctions.GetCode(1, 2, Directions.UP, map));
			Assert.Equal(Codes.FLOOR, MapFunctions.GetCode(1, 1, Directions.UP, map));
			Assert.Equal(Codes.VOID, MapFunctions.GetCode(1, 0, 1, 0, map));
			Assert.Equal(Codes.FLOOR, MapFunctions.GetCode(1, 0, -1, 1, map));
		}

		// MapManager.WinGame: points by watts left, strictly above 10 %, 40 % and 70 % of the start watts.
		[Theory]
		[InlineData(4, Level4Win, 21, 2)]                                  // 21 of 30 left: exactly 70 %
		[InlineData(6, Level6Start + Level6End, 5, 1)]                     // 5 of 15: 33 %
		[InlineData(6, Level6Start + Level6Detour + Level6Detour + Level6End, 1, 0)] // 1 of 15: 7 %
		public void WinPointsFollowTheWattsLeft(int level, string moves, int left, int points)
		{
			Run run = Play(NewSave(level), level, moves + "show\n");
			Assert.Contains("result: " + left + " W left, " + points + " PP made", run.Shown(0));
			GameData after = run.Save;
			Assert.Equal(left, after.fases[level].score);
			Assert.Equal(points, after.fases[level].points);
			Assert.Equal(points, after.powerPoints);
		}

		// MapManager.WinGame: a better result replaces the record and adds only the extra points; a
		// worse one keeps the record and points (the record's watts are added to the total either
		// way). A level's unlock list opens those levels; a level with none opens the next one.
		[Theory]
		[InlineData(1, Level1Win, 9, 2, 9, 2, 0, new[] { 2, 3 }, 4)]
		[InlineData(3, Level3Win, 10, 2, 15, 3, 1, new[] { 4 }, 5)]
		public void WinKeepsTheBestRecordAndUnlocks(int level, string moves, int oldScore, int oldPoints, int score, int points, int gained, int[] unlocked, int locked)
		{
			GameData save = NewSave(level);
			save.fases[level].score = oldScore;
			save.fases[level].points = oldPoints;
			save.powerPoints = 20;
			save.watts = 100;
			Run run = Play(save, level, moves + "show\n");
			Assert.Contains("won yes", run.Shown(0));
			GameData after = run.Save;
			Assert.Equal(score, after.fases[level].score);
			Assert.Equal(points, after.fases[level].points);
			Assert.Equal(20 + gained, after.powerPoints);
			Assert.Equal(100 + score, after.watts);
			foreach (int n in unlocked)
			{
				Assert.False(after.fases[n].locked, "level " + n + " still locked");
			}
			Assert.True(after.fases[locked].locked, "level " + locked + " unlocked");
		}

		// PlayerController: a step is a cell crossed, not a key; a move into a wall costs nothing.
		[Fact]
		public void StepsCountCellsCrossedNotKeys()
		{
			Run run = Play(NewSave(), 1, "key Left\nwait 0.5\nkey Left\nwait 0.3\nkey Right\nwait 0.7\nkey Right\nwait 0.3\nshow\n");
			string shown = run.Shown(0);
			Assert.Contains("steps 3, left 7, won no, lost no", shown);
			Assert.Contains("battery 0 blue at (3,3) facing DOWN, moving NONE", shown);
			Assert.Contains("InGameCanvas/Top/WattsCounter: 7 W", shown);
		}

		// PlayerController: a piece that slides off the board after crossing cells falls and loses;
		// crossing a terminal's front cell without stopping there does not connect.
		[Fact]
		public void SlidingOffTheBoardLoses()
		{
			Run run = Play(NewSave(), 1, "key Left\nwait 0.5\nkey Down\nwait 0.7\nkey Right\nwait 2.2\nshow\n");
			string shown = run.Shown(0);
			Assert.Contains("steps 6, left 4, won no, lost yes", shown);
			Assert.Contains("battery 0 blue at (4,1) facing DOWN, moving NONE, no mask chosen, fell off the board", shown);
			Assert.Contains("terminal 0 blue at (2,0), front (2,1), piece must face DOWN: waiting", shown);
			Assert.Equal(1, run.Save.fails);
		}

		// GearControl: a tap on a gear with a piece facing it turns the piece a quarter turn around
		// the gear (clockwise or counter-clockwise) for one step; with no piece in front nothing turns.
		[Fact]
		public void GearTapTurnsThePieceInFrontAQuarterTurn()
		{
			Run run = Play(NewSave(4), 4, "tap 2 1\nwait 0.5\nshow\ntap 5 3\nwait 1\nshow\nkey Down\nwait 0.8\nkey Left\nwait 1\ntap 2 1\nwait 1\nshow\n");

			string idle = run.Shown(0);
			Assert.Contains("steps 0,", idle);
			Assert.Contains("gear 0 counter-clockwise at (2,1) facing RIGHT (front (3,1))", idle);
			Assert.Contains("battery 0 blue at (5,4) facing DOWN", idle);

			string clockwise = run.Shown(1);
			Assert.Contains("steps 1,", clockwise);
			Assert.Contains("gear 1 clockwise at (5,3) facing RIGHT (front (6,3))", clockwise);
			Assert.Contains("battery 0 blue at (6,3) facing LEFT, moving NONE", clockwise);

			string counter = run.Shown(2);
			Assert.Contains("steps 7,", counter);
			Assert.Contains("gear 0 counter-clockwise at (2,1) facing UP (front (2,2))", counter);
			Assert.Contains("battery 0 blue at (2,2) facing DOWN, moving NONE", counter);
		}

		// Purple ducts carry a piece to the linked duct and it goes on; a turning yellow duct changes
		// its way and its facing.
		[Fact]
		public void DuctsCarryThePieceAndTheYellowDuctTurnsIt()
		{
			Run run = Play(NewSave(5), 5, "key Down\nwait 2.5\nshow\n");
			string shown = run.Shown(0);
			Assert.Contains("battery 0 blue at (6,5) facing LEFT, moving NONE", shown);
			Assert.Contains("purple duct 0 at (1,3): entered moving DOWN, leaves moving UP", shown);
			Assert.Contains("yellow duct 0 at (5,5): in LEFT -> out DOWN, in UP -> out RIGHT, turns the piece", shown);
			Assert.Matches(@"floors 22: lit by pieces 4 \(\(1,4\) lit #\w+, \(1,5\) lit #\w+, \(5,4\) lit #\w+, \(6,5\) lit #\w+\)", shown);
			Assert.Contains("won no, lost no", shown);
		}

		// Faser: a laser on stops a piece like a wall; passing next to its switch turns it off (the
		// ray's cell becomes floor), passing again turns it back on.
		[Fact]
		public void LaserSwitchTurnsTheRayOffAndOn()
		{
			Run run = Play(NewSave(6), 6, Level6Start + "show\nkey Left\nwait 0.8\nshow\nkey Right\nwait 0.8\nkey Left\nwait 0.8\nkey Right\nwait 0.8\nkey Down\nwait 0.5\nshow\n");

			string stopped = run.Shown(0);
			Assert.Contains("steps 2,", stopped);
			Assert.Contains("battery 0 blue at (3,5) facing DOWN", stopped);
			Assert.Contains("laser 0 at (3,3): on", stopped);
			Assert.Contains("faserHitting", stopped);

			string off = run.Shown(1);
			Assert.Contains("steps 4,", off);
			Assert.Contains("laser 0 at (3,3): off", off);
			Assert.Contains("laser switch 0 at (1,4), switched from (1,5): off", off);
			Assert.Equal(". . W F W", CodesRow(off, 3));

			string on = run.Shown(2);
			Assert.Contains("steps 11,", on);
			Assert.Contains("laser 0 at (3,3): on", on);
			Assert.Contains("laser switch 0 at (1,4), switched from (1,5): on", on);
			Assert.Equal(". . W L W", CodesRow(on, 3));
			Assert.Contains("battery 0 blue at (3,4) facing DOWN, moving NONE", on);
		}

		/// <summary>
		/// A level image as the game reads one: a PNG (colours given top row first) loaded into a
		/// Texture2D and decoded by MapFunctions.ExtractMap.
		/// </summary>
		static Info Decode(int width, params Color32[] topRowFirst)
		{
			int height = topRowFirst.Length / width;
			MemoryStream raw = new MemoryStream();
			for (int i = 0; i < topRowFirst.Length; i++)
			{
				if (i % width == 0) { raw.WriteByte(0); }
				raw.Write(new[] { topRowFirst[i].r, topRowFirst[i].g, topRowFirst[i].b, topRowFirst[i].a });
			}
			MemoryStream packed = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(packed, CompressionLevel.Fastest, true))
			{
				raw.WriteTo(zlib);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			header[3] = (byte)width;
			header[7] = (byte)height;
			header[8] = 8;
			header[9] = 6;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", packed.ToArray());
			Chunk(png, "IEND", new byte[0]);

			Texture2D texture = new Texture2D(2, 2);
			Assert.True(texture.LoadImage(png.ToArray()));
			Info map = new Info();
			MapFunctions.ExtractMap(map, new MapInfo { texture = texture });
			return map;
		}

		static void Chunk(Stream png, string type, byte[] data)
		{
			byte[] body = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type).CopyTo(body, 0);
			data.CopyTo(body, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) { crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
			}
			png.Write(BigEndian((uint)data.Length));
			png.Write(body);
			png.Write(BigEndian(~crc));
		}

		static byte[] BigEndian(uint n)
		{
			return new[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n };
		}
	}
}
