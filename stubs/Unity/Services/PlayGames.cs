// Stand-in for Google Play Games (not the real service): no Google server is reached.
// - Sign-in succeeds at once for a local player ("Local Player", id "local").
// - Achievement and score reports, while signed in, are recorded in memory and succeed;
//   ShowAchievementsUI / ShowLeaderboardUI print what was recorded.
// - The saved-game client keeps each cloud slot as a file under
//   Application.persistentDataPath/cloud-slots/<slot name>.slot; the slot picker selects the one
//   slot there is (or a new, unnamed one when there is none yet).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		private static PlayGamesPlatform instance;

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (instance == null)
					instance = new PlayGamesPlatform();
				return instance;
			}
		}

		/// <summary>
		/// The configuration is dropped: this stub has nothing to set up, so it makes no difference
		/// which options the builder turned on.
		/// </summary>
		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
		}

		/// <summary>Makes this platform Social.Active.</summary>
		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		private readonly LocalPlayer user = new LocalPlayer();
		private readonly SlotClient slots = new SlotClient();
		private readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
		private readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		private PlayGamesPlatform() { }

		public ILocalUser localUser { get { return user; } }

		public ISavedGameClient SavedGame { get { return slots; } }

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			bool ok = user.authenticated;
			if (ok)
			{
				double old;
				if (!achievements.TryGetValue(achievementID, out old) || old != progress)
					Debug.Log("Play Games: achievement " + achievementID + " " + progress + "%");
				achievements[achievementID] = progress;
			}
			else
				Debug.Log("Play Games: achievement " + achievementID + " not reported: not signed in");
			if (callback != null)
				callback(ok);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = user.authenticated;
			if (ok)
			{
				long old;
				if (!scores.TryGetValue(board, out old) || old != score)
					Debug.Log("Play Games: score " + score + " on " + board);
				scores[board] = score;
			}
			else
				Debug.Log("Play Games: score on " + board + " not reported: not signed in");
			if (callback != null)
				callback(ok);
		}

		public void ShowAchievementsUI()
		{
			if (!user.authenticated)
			{
				Debug.Log("Play Games: achievements not shown: not signed in");
				return;
			}
			string text = "Play Games achievements (" + achievements.Count + " recorded)";
			foreach (KeyValuePair<string, double> pair in achievements)
				text += "\n  " + pair.Key + ": " + pair.Value + "%";
			Debug.Log(text);
		}

		public void ShowLeaderboardUI()
		{
			if (!user.authenticated)
			{
				Debug.Log("Play Games: leaderboards not shown: not signed in");
				return;
			}
			string text = "Play Games leaderboards (" + scores.Count + " recorded)";
			foreach (KeyValuePair<string, long> pair in scores)
				text += "\n  " + pair.Key + ": " + pair.Value;
			Debug.Log(text);
		}

		/// <summary>The one local player; signing in always succeeds.</summary>
		private class LocalPlayer : ILocalUser
		{
			public string userName { get { return "Local Player"; } }
			public bool authenticated { get; private set; }

			/// <summary>
			/// No sign-in screen or network call: the callback gets true before this method
			/// returns, every time, unlike the real platform, which answers later and can report
			/// failure.
			/// </summary>
			public void Authenticate(Action<bool> callback)
			{
				if (!authenticated)
					Debug.Log("Play Games: signed in as " + userName);
				authenticated = true;
				if (callback != null)
					callback(true);
			}
		}

		/// <summary>Saved games, one file per slot under persistentDataPath.</summary>
		private class SlotClient : ISavedGameClient
		{
			private static string Folder
			{
				get { return Path.Combine(Application.persistentDataPath, "cloud-slots"); }
			}

			private static string SlotPath(string filename)
			{
				return Path.Combine(Folder, Path.GetFileName(filename) + ".slot");
			}

			private static bool SignedIn()
			{
				return Instance.user.authenticated;
			}

			/// <summary>
			/// The source and the conflict strategy are ignored, since there is one copy of each
			/// slot and so never a conflict. Nothing is created on disk here; the slot's file first
			/// appears on CommitUpdate. The callback runs before this method returns, so any code
			/// after the call runs after it.
			/// </summary>
			public void OpenWithAutomaticConflictResolution(string filename, DataSource source,
				ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
			{
				if (!SignedIn())
				{
					Debug.Log("Play Games: cloud slot " + filename + " not opened: not signed in");
					callback(SavedGameRequestStatus.AuthenticationError, null);
					return;
				}
				if (string.IsNullOrEmpty(filename))
				{
					callback(SavedGameRequestStatus.BadInputError, null);
					return;
				}
				callback(SavedGameRequestStatus.Success, new SlotMetadata(filename, true));
			}

			/// <summary>
			/// The metadata update is ignored, and the metadata handed back is closed, so a further
			/// read or commit needs the slot opened again.
			/// </summary>
			public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
				byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
			{
				if (metadata == null || !metadata.IsOpen || string.IsNullOrEmpty(metadata.Filename) || updatedBinaryData == null)
				{
					callback(SavedGameRequestStatus.BadInputError, null);
					return;
				}
				Directory.CreateDirectory(Folder);
				File.WriteAllBytes(SlotPath(metadata.Filename), updatedBinaryData);
				Debug.Log("Play Games: cloud slot " + metadata.Filename + " written (" + updatedBinaryData.Length + " bytes)");
				callback(SavedGameRequestStatus.Success, new SlotMetadata(metadata.Filename, false));
			}

			/// <summary>Gives null when nothing has been written to the slot yet.</summary>
			public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
			{
				if (metadata == null || !metadata.IsOpen || string.IsNullOrEmpty(metadata.Filename))
				{
					completedCallback(SavedGameRequestStatus.BadInputError, null);
					return;
				}
				string path = SlotPath(metadata.Filename);
				byte[] data = File.Exists(path) ? File.ReadAllBytes(path) : null;
				Debug.Log("Play Games: cloud slot " + metadata.Filename + " read ("
					+ (data == null ? "empty" : data.Length + " bytes") + ")");
				completedCallback(SavedGameRequestStatus.Success, data);
			}

			/// <summary>
			/// Selects the one slot there is: the last written, or a new unnamed one if none. It always
			/// answers SavedGameSelected, at once.
			/// </summary>
			public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
				bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
			{
				string chosen = null;
				DateTime newest = DateTime.MinValue;
				if (Directory.Exists(Folder))
				{
					foreach (string path in Directory.GetFiles(Folder, "*.slot"))
					{
						DateTime written = File.GetLastWriteTime(path);
						if (chosen == null || written > newest)
						{
							chosen = Path.GetFileNameWithoutExtension(path);
							newest = written;
						}
					}
				}
				Debug.Log("Play Games: slot picker \"" + uiTitle + "\" selected "
					+ (chosen == null ? "a new slot" : "slot " + chosen));
				callback(SelectUIStatus.SavedGameSelected,
					new SlotMetadata(chosen ?? string.Empty, false));
			}
		}

		private class SlotMetadata : ISavedGameMetadata
		{
			public SlotMetadata(string filename, bool open)
			{
				Filename = filename;
				IsOpen = open;
			}

			public bool IsOpen { get; private set; }
			public string Filename { get; private set; }
			// No description is ever set by the game; the slot's name stands for it.
			public string Description { get { return Filename; } }
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum DataSource
	{
		ReadCacheOrNetwork
	}

	/// <summary>Options the game sets before activating; the stand-in ignores them.</summary>
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder EnableSavedGames()
			{
				return this;
			}

			public Builder RequestEmail()
			{
				return this;
			}

			public Builder RequestServerAuthCode(bool forceRefresh)
			{
				return this;
			}

			public Builder RequestIdToken()
			{
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public enum SavedGameRequestStatus
	{
		Success,
		AuthenticationError,
		BadInputError
	}

	public enum SelectUIStatus
	{
		SavedGameSelected
	}

	public enum ConflictResolutionStrategy
	{
		UseLongestPlaytime
	}

	public interface ISavedGameMetadata
	{
		bool IsOpen { get; }
		string Filename { get; }
		string Description { get; }
	}

	/// <summary>The game commits with an empty update: it changes no metadata.</summary>
	public struct SavedGameMetadataUpdate
	{
		public class Builder
		{
			public SavedGameMetadataUpdate Build()
			{
				return new SavedGameMetadataUpdate();
			}
		}
	}

	public interface ISavedGameClient
	{
		void OpenWithAutomaticConflictResolution(string filename, GooglePlayGames.BasicApi.DataSource source,
			ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata,
			byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback);
		void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback);
		void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI,
			bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback);
	}
}
