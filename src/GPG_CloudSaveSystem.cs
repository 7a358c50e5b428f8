using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

/// <summary>
/// Reads or writes the single cloud slot m_saveName. m_saving tells the shared open callback which
/// of the two to do.
/// </summary>
public class GPG_CloudSaveSystem : MonoBehaviour
{
	/// <summary>
	/// Changing this name points to a different cloud slot, so existing cloud saves would not be found.
	/// </summary>
	static private string m_saveName = "acumulators_save";
	static private GPG_CloudSaveSystem _instance;
	private bool m_saving;

	private GameData saveData; // Store opened SavedGame

	public static GPG_CloudSaveSystem Instance {
		get {
			if (_instance == null) {
				_instance = new GPG_CloudSaveSystem ();
			}
			return _instance;
		}
	}

	//Awake function from MonoBehavior
	void Awake () {

		// recommended for debugging:
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.EnableSavedGames()
			.RequestEmail()
			.RequestServerAuthCode(false)
			.RequestIdToken()
			.Build();

		// Activate the Google Play Games platform
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();
	}

	bool Authenticated
	{
		// Reads the active social platform, so it also reflects a sign-in made through
		// GooglePlayManager.
		get { return Social.Active.localUser.authenticated; }
	}

	void ProcessCloudData (byte[] cloudData ) {
		// Null means nothing has been stored yet, and the local save is left as it is.
		if (cloudData == null)
		{
			Debug.Log("No data saved to the cloud yet...");
			return;
		}

		Debug.Log("Decoding cloud data from bytes.");
		object cloudSave = FromBytes(cloudData);

		Debug.Log("Merging with existing game progress.");
		MergeWith(cloudSave);
	}

	//Load state from cloud helper
	public void LoadFromCloud() { 
		// Opening with m_saving false makes SavedGameOpened read rather than write.
		Debug.Log("Loading game progress from the cloud.");

		// Open the file to get the cloud data information:
		m_saving = false;

		((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution( m_saveName,
			DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
	}

    /// <summary>
    /// Conflicting cloud copies are resolved by keeping the one with the longest playtime.
    /// </summary>
    public void SaveToCloud()
    {
		if (Authenticated)
		{
			Debug.Log("Saving progress to the cloud... filename: " + m_saveName);
			// Must be set before the open call, because the callback branches on it.
			m_saving = true;

			//Access saved games from google plus services
			((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution( m_saveName,
				DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
		}
		else
		{
			Debug.Log("Not authenticated!");
		}
    }

    // Handler function for when a saved game is opened.
    private void SavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            // Handle reading or writing of saved game.
			if (m_saving)
			{
				byte[] data = ToBytes ();
				// An empty metadata update commits the data without changing description, playtime
				// or cover image.
				var updatedMetadata = new SavedGameMetadataUpdate.Builder ().Build ();
				((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate (game, updatedMetadata, data, SavedGameWritten);
			}
			else
			{
            	((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(game, SavedGameLoaded);
			}
        }
        else
        {
            // Handle error
            Debug.LogWarning("Error opening game: " + status);
        }
    }

    // Handler function for loading the saved binary data.
    private void SavedGameLoaded(SavedGameRequestStatus status, byte[] data)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            // Handle processing the byte array data
			Debug.Log("SaveGameLoaded, success=" + status);

			ProcessCloudData(data);

        }
        else
        {
            // Handle error
            Debug.LogWarning("Error reading game: " + status);
        }

    }

    /// <summary>
    /// Only logs the outcome; nothing retries a failed write.
    /// </summary>
    private void SavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            // Handle reading or writing of saved game.
			Debug.Log("Game " + game.Description + " written");
        }
        else
        {
            // Handle error
			Debug.LogWarning("Error saving game: " + status);
        }
    }

    // The cloud copy replaces the local progress.
    private void MergeWith(object other)
    {
		SaveManager.save = (GameData)other;
    }

	// Convert an object to a byte[] array.
	public static byte[] ObjectToByteArray( object obj)
	{
		// The whole object graph is serialized, so every type reachable from it must be marked
		// Serializable.
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) 
		{
			bf.Serialize(ms, obj);
			return ms.ToArray();
		}
	}
	
    // encode data for cloud save
    byte[] ToBytes()
    {
		return ObjectToByteArray(SaveManager.save);
    }

    // decode cloud save data and return object: the reverse of ObjectToByteArray
    object FromBytes(byte[] bytes)
    {
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		using (System.IO.MemoryStream ms = new System.IO.MemoryStream(bytes))
		{
			return bf.Deserialize(ms);
		}
    }

	// this function should be called from a click event handler to show the built in save ui for the player
    // it will call the callback function with the result...
    public void showUI()
    {
        // The callback ignores the result, so choosing a save here neither loads nor writes it.
        ShowSaveSystemUI(Social.localUser, (SelectUIStatus status, ISavedGameMetadata game) =>
                {
                    return;
                });
    }

	//shows the save games ui, asks for max 3 saved games
    private void ShowSaveSystemUI(ILocalUser user, System.Action<SelectUIStatus, ISavedGameMetadata> callback)
    {
        // The dialog lists at most three saves and offers both create and delete.
        uint maxDisplayed = 3;
        bool showCreateSaveUI = true;
        bool showDeleteSaveButton = true;

        ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;

        if (savedGameClient != null)
        {
#pragma warning disable 0618

            // This selection call is marked obsolete in the plugin; warning 618 is silenced around
            // it.
            savedGameClient.ShowSelectSavedGameUI(user.userName + "'s saves", maxDisplayed, showCreateSaveUI, showDeleteSaveButton,
                                       delegate (SelectUIStatus status, ISavedGameMetadata saveGame) {
                                           // A cancel or an error closes the dialog with no save picked.
                                           if (status != SelectUIStatus.SavedGameSelected)
                                           {
                                               return;
                                           }

                                           if (callback != null)
                                           {
                                               callback(status, saveGame);
                                           }
                                       });
#pragma warning restore 0618
        }
        else
        {
            Debug.LogError("Save Game client is null...");
        }
    }
}
