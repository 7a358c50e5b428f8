using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Persistent singleton that sets up Play Games with saved games enabled and signs in silently once
/// the save is loaded.
/// </summary>
public class GooglePlayManager : MonoBehaviour {

	public static GooglePlayManager instance;

	//Link to the google play games client
	private PlayGamesPlatform playPlataform;

	//Tell if user is authenticated
	public bool authenticated = false;
	public bool loaded = false;

	// Awake function from MonoBehavior
	void Awake () {

		//The following statement checks if the static variable "instance" is null
		if (instance == null) {

			//In the case that the generalManager class gets to this statement, it means
			// the instance is not already pointing to some other instance that of itself

			DontDestroyOnLoad(gameObject);	//Treat general manager as permanent through scene loading
			instance = this;				//Assign the instance variable to currently
		}									//created instance of general manager class

		else if(instance != this) {

			//While the above statement is not valid, this one is, checking if there is at the moment
			// another instance that points to the variable instance

			Destroy(gameObject);			//In the event that statement is valid, destroy the currently running copy of generalManager class
		}

		// Also runs on a duplicate about to be destroyed, because Destroy only takes effect at the
		// end of the frame.
		LoadPlayServices();
		
	}

	public void LoadPlayServices () {

		// recommended for debugging:
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.EnableSavedGames()
			.Build();

		// Activate the Google Play Games platform
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();

		//Tell the system that Play Services has been loaded
		loaded = true;

		//Start the authentication process
		StartCoroutine(Auth());
	}

	public IEnumerator Auth() {
		//Wait while the game isn exiting the loading screen
		do { yield return null; } while ( !SaveManager.loaded );

		//Wait for the game to enter the loading screen
		yield return null;
		// Waits for SaveManager.loaded, then one frame and one second. Sign-in is tried only if
		// cloud save is on and asking is still allowed.
		yield return new WaitForSeconds(1);

		//Check if the user has google play game services
		if(SaveManager.save.cloudSave == true && SaveManager.save.canAskAboutCloudSave == true) StartCoroutine( Authenticate() );
	}

	//Code to custom awake the Google Play Manager
	public void CustomAwake () {
		//Authenticate Google Play Manager
		StartCoroutine(Login());
	}

	//If there is no authentication, show the login panel and authenticate google play
	public IEnumerator Login () {
		//Disable any selectable element of the menu
		RenreVex.UI.MapMenu.MapMenuUI.instance.cloudSave.authenticate.SetActive(false);
		// The panel is locked until the sign-in callback runs; both outcomes re-enable the close
		// button.
		RenreVex.UI.MapMenu.MapMenuUI.instance.cloudSave.trying.SetActive(true);
		RenreVex.UI.MapMenu.MapMenuUI.instance.cloudSave.close.interactable = false;

		//Try to authenticate the google plus services in the phone
		Social.localUser.Authenticate((bool success) => {
			if (success) {

				//Change the menus and set that the setup was successfull
				RenreVex.UI.MapMenu.MapMenuUI.instance.cloudSave.trying.SetActive(false);
				RenreVex.UI.MapMenu.MapMenuUI.instance.cloudSave.successful.SetActive(true);

				//Mark the cloud save true in the player save
				SaveManager.save.cloudSave = true;
				// cloudSave is written only on success, so a failed sign-in keeps the earlier
				// setting.
				SaveManager.Save();

				//Enable the close button of the menu again
				RenreVex.UI.MapMenu.MapMenuUI.instance.cloudSave.close.interactable = true;

				//Mark authentication
				authenticated = true;

				//Check if user is in the map menu, so we can propose synchronization
				if(SceneManager.GetActiveScene().name == "MapMenu")
					RenreVex.UI.MapMenu.MapMenuUI.instance.top.playServicesButton.SetActive(true);

			}
			else {

				//Change the menus and set that the setup did not worked
				RenreVex.UI.MapMenu.MapMenuUI.instance.cloudSave.trying.SetActive(false);
				RenreVex.UI.MapMenu.MapMenuUI.instance.cloudSave.error.SetActive(true);

				//Enable the close button of the menu again
				RenreVex.UI.MapMenu.MapMenuUI.instance.cloudSave.close.interactable = true;

				//mark authentication
				authenticated = false;
			}
		});

		//Wait for a frame to give a break to the login processing
		yield return null;
		
	}

	/// <summary>
	/// Silent variant: it updates only authenticated and the map menu button, and touches no
	/// cloud-save panels.
	/// </summary>
	public IEnumerator Authenticate () {

		//Wait for a second
		yield return new WaitForSeconds(1);

		//Try to authenticate the google plus services in the phone
		Social.localUser.Authenticate((bool success) => {
			if (success) {

				//mark authentication
				authenticated = true;

				//Check if user is in the map menu, so we can propose synchronization
				if(SceneManager.GetActiveScene().name == "MapMenu")
					RenreVex.UI.MapMenu.MapMenuUI.instance.top.playServicesButton.SetActive(true);
			}
			else {

				//mark authentication
				authenticated = false;
			}
		});
		
	}
}
