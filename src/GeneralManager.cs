using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

/// <summary>
/// Persistent singleton holding static map-menu state. The static helpers need MapMenuAwake to have
/// found the tagged objects first.
/// </summary>
public class GeneralManager : MonoBehaviour {

	public static GeneralManager instance;

	/// <summary>
	/// Of these flags, only loadedMapMenuImages is written in this class.
	/// </summary>
	public static bool loadedSave = false;
	public static bool loadedIntro = false;
	public static bool loadedMainMenu = false;
	public static bool loadedMapMenuImages = false;
	public static bool loadedInGame = false;

	public static List<MapMenuImageLoading> mapMenuImages = new List<MapMenuImageLoading>();
	public static List<GameObject> mapMenuButtons = new List<GameObject>();
	public static RectTransform mapMenuPositionRect;
	public static Text chargeRemaining;
	public static Text powerPoints;

	//Awake function for GeneralManager class gameobject loading
	void Awake() {

		//The following statement checks if the static variable "instance" is null
		if (instance == null) {

			//In the case that the generalManager class gets to this statement, it means
			// the instance is not already pointing to some other instance that of itself

			DontDestroyOnLoad(gameObject);	//Treat general manager as permanent through scene loading
			// The first instance survives scene loads; later copies destroy themselves.
			instance = this;				//Assign the instance variable to currently
		}									//created instance of general manager class

		else if(instance != this) {

			//While the above statement is not valid, this one is, checking if there is at the moment
			// another instance that points to the variable instance

			Destroy(gameObject);	//In the event that statement is valid, destroy the currently running copy of generalManager class
		}

	}

	public static void MapMenuAwake () {
		//Fill the map menu position with adequate objects to move
		GameObject[] searchMapMenus = GameObject.FindGameObjectsWithTag("MapMenuImages");
		mapMenuImages.Clear();
		// The lists are rebuilt on every call, dropping references from an earlier load of the
		// scene.
		for (int i = searchMapMenus.Length - 1; i >= 0; i--)
		{
			mapMenuImages.Add(searchMapMenus[i].GetComponent<MapMenuImageLoading>());
		}

		//Fill the map movement with buttons that need to be disable during movement
		GameObject[] searchMapButtons = GameObject.FindGameObjectsWithTag("MapMenuButtons");
		mapMenuButtons.Clear();
		for (int i = searchMapButtons.Length - 1; i >= 0; i--)
		{
			mapMenuButtons.Add(searchMapButtons[i]);
		}

		//Prepare charge and PP
		chargeRemaining = GameObject.FindGameObjectWithTag("MapMenuChargeRemaining").GetComponent<Text>();
		powerPoints = GameObject.FindGameObjectWithTag("MapMenuPowerPoints").GetComponent<Text>();

		//Check if we need to disable unlocked lives
		// Temporary lives expire once local time passes tempUnlockedDate; the flag is then cleared
		// and saved.
		if(System.DateTime.Compare(System.DateTime.Now, SaveManager.save.tempUnlockedDate) > 0) {
			SaveManager.save.tempUnlockedLives = false;
			SaveManager.Save();
		}
	}

	public static void StartUpdateMapMenuPosition () {
		//Get the MapMenuPosition object and restore its saved position
		mapMenuPositionRect = GameObject.FindGameObjectWithTag("MapMenuPosition").GetComponent<RectTransform>();
		// Restores the scroll offset stored by UpdateMapMenuPosition.
		mapMenuPositionRect.localPosition = new Vector3(mapMenuPositionRect.localPosition.x, SaveManager.save.mapMenuPosition, mapMenuPositionRect.localPosition.z);

		// Starts a loop that repeats every 0.1 s and stops once mapMenuPositionRect is destroyed.
		instance.StartCoroutine(UpdateMapMenuPosition(0.1f));
	}

	public static void StartUpdateMapButtons() {
		instance.StartCoroutine(UpdateMapButtons(0.1f));
	}

	public static IEnumerator UpdateMapButtons (float t) {
		// Stops, as UpdateMapMenuPosition does, once the map menu is left.
		if(!mapMenuPositionRect) yield break;

		//Update buttons visibility
		for (int i = mapMenuButtons.Count - 1; i >= 0; i--)
		{
			// A button is shown only while its y plus the menu offset is within 3000 of zero. For
			// example, y -5000 with offset 4000 gives 1000, so the button stays active.
			if (System.Math.Abs(mapMenuButtons[i].transform.localPosition.y + SaveManager.save.mapMenuPosition) < 3000) mapMenuButtons[i].SetActive(true);
			else mapMenuButtons[i].SetActive(false);
		}

		//Check for buttons again after some time
		yield return new WaitForSeconds(t);
		// Each pass queues a fresh coroutine after t seconds instead of looping in place.
		instance.StartCoroutine(UpdateMapButtons(t));
	}

	static IEnumerator UpdateMapMenuPosition (float t) {

		if(!mapMenuPositionRect) yield break;

		//Save the map menu position
		SaveManager.save.mapMenuPosition = mapMenuPositionRect.localPosition.y;

		//Update images
		for (int i = mapMenuImages.Count - 1; i >= 0; i--)
		{
			mapMenuImages[i].ControlledUpdate();
		}

		//Check if images have finished loading
		yield return CheckIfImagesFinishedLoading();

		//Update UI Objects
		MapMenuUIObjectsControl.ControlledUpdate();

		//Check for position again after some time
		yield return new WaitForSeconds(t);
		instance.StartCoroutine(UpdateMapMenuPosition(t));
	}

	static IEnumerator CheckIfImagesFinishedLoading () {

		//There is no need to enter the function
		if(loadedMapMenuImages) yield break;

		// Runs only until the first time all images finish; after that it returns at once. It
		// waits frame by frame until no image reports isLoading.
		bool finishedLoading = true;
		do {
			finishedLoading = true;
			for (int i = mapMenuImages.Count - 1; i >= 0; i--)
			{
				if(mapMenuImages[i].isLoading) finishedLoading = false;
			}
			yield return null;
		} while(finishedLoading == false);

		loadedMapMenuImages = true;
	}

	/// <summary>
	/// value is the PP change to flash. In the map menu zero shows nothing; in game any value is
	/// shown, with a plus sign only when positive. The game is saved in every scene.
	/// </summary>
	public static void UpdateChargeAndPP (int value) {
		//Update the charge and power point text elements in the map menu
		if(SceneManager.GetActiveScene().name == "MapMenu") {

			//Update charge information
			CultureInfo culture = new CultureInfo(UILanguage.ID140());
			// N0 adds digit grouping in the culture returned by UILanguage.ID140(). For example,
			// 12345 becomes 12,345 in an English culture.
			chargeRemaining.text = string.Format("{0} W", SaveManager.save.watts.ToString("N0",  culture ));
			powerPoints.text = string.Format("{0} PP", SaveManager.save.powerPoints.ToString("N0",  culture ));

			if( value != 0 ) {
				if(value > 0)	GameObject.FindGameObjectWithTag("MapMenuExtraPP").GetComponent<Text>().text = string.Format("+ {0} PP", value );
				else			GameObject.FindGameObjectWithTag("MapMenuExtraPP").GetComponent<Text>().text = string.Format(" {0} PP", value );
				GameObject.FindGameObjectWithTag("MapMenuExtraPP").GetComponent<Animator>().SetTrigger("In");
			}

		}

		//Update the charge and power point text elements in game
		if(SceneManager.GetActiveScene().name == "InGame") {
			if(value > 0)	RenreVex.UI.InGame.InGameUIManager.instance.top.extraPP.text = string.Format("+ {0} PP", value);
			else			RenreVex.UI.InGame.InGameUIManager.instance.top.extraPP.text = string.Format(" {0} PP", value );

			RenreVex.UI.InGame.InGameUIManager.instance.top.extraPPAnimator.SetTrigger("In");

			//Update charge information
			CultureInfo culture = new CultureInfo(UILanguage.ID140());
			RenreVex.UI.InGame.InGameUIManager.instance.top.earnedPPText.text = string.Format( "{0} PP", SaveManager.save.powerPoints.ToString("N0",  culture ));
			RenreVex.UI.InGame.InGameUIManager.instance.top.earnedWattsText.text = string.Format( "{0} W", SaveManager.save.watts.ToString("N0",  culture ));
		}

		//Save the game
		SaveManager.Save();
	}

}
