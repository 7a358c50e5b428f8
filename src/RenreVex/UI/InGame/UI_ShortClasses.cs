using UnityEngine;
using UnityEngine.UI;

namespace RenreVex.UI.InGame {
	/// <summary>
	/// Serializable so the panel fields can be filled in from the inspector. The "In" and "Out"
	/// trigger names must match the panel's animator controller.
	/// </summary>
	[System.Serializable]
	public class UIBasic {

		//Information about the panel where the menu is stored
		public GameObject panel;

		//Animator where character and direction info of animations are stored
		public Animator panelAnimator;

		//Function to set the panel in
		public virtual void SetPanelIn () { panelAnimator.SetTrigger("In"); }

		//Function to set the panel out
		public virtual void SetPanelOut () { panelAnimator.SetTrigger("Out"); }

		//Set the panel active
		public virtual void Enable () {
			// Enable and Disable only toggle the panel object; they fire no animator trigger.
			panel.SetActive(true);
		}

		//Set the panel inactive
		public virtual void Disable () {
			panel.SetActive(false);
		}

	}

	[System.Serializable]
	public class UITop {

		//Raycaster that receives the clicks on the top menu
		public GraphicRaycaster raycaster;

		//Buttons for the pause menu
		public Button pauseButton;

		//Button for the energy block menu
		public Button energyButton;

		//Button for the mask
		public Button maskButton;

		//Black background images in and out, power and points
		public Animator blackImage1, blackImage2, battery, pp1, pp2, pp3;

		//Earned progress information
		public Animator earnedPP, earnedWatts;
		public Text earnedPPText, earnedWattsText;

		//Not enough power points and extra PP
		public Animator notEnoughPP;
		public Text extraPP;
		public Animator extraPPAnimator;

		//Mask button states and victory defeat messages
		public Image maskBlocked;
		public GameObject maskOn, maskOff;
		public GameObject gameWon, gameLost;

		//Status images received from InGameUiManager
		public Image status01, status02, status03;

		//Set the panel active
		public void Enable () {
			// The top bar stays visible; only its raycaster is toggled, so it just stops receiving
			// clicks.
			raycaster.enabled = true;
		}

		//Set the panel inactive
		public void Disable () {
			raycaster.enabled = false;
		}

	}

	[System.Serializable]
	public class UIEnergyBlock : UIBasic {

		//Raycaster that receives the clicks on the energy block menu
		public GraphicRaycaster raycaster;

		//Buttons for closing the menu and adding a block
		public Button closeButton, addButton;

		//Set the panel active
		public override void Enable () {
			// These overrides also toggle the subclass raycaster, so a hidden panel receives no
			// clicks.
			panel.SetActive(true);
			raycaster.enabled = true;
		}

		//Set the panel inactive
		public override void Disable () {
			panel.SetActive(false);
			raycaster.enabled = false;
		}

	}

	/// <summary>
	/// Inherits UIBasic's Enable and Disable, which leave this raycaster unchanged.
	/// </summary>
	[System.Serializable]
	public class UIPausePanel : UIBasic {

		//Raycaster that receives the clicks on the pause menu
		public GraphicRaycaster raycaster;

		//Button for closing and return, map menu button and multiplier shop button
		public Button closeButton, mapButton, storeButton;
		public GameObject blocked;

		//Mask for making all black with transparency
		public Animator blackImage;

		//Text with available charge and available points
		public Text watts, points;

		//Canon status in the pause menu
		public GameObject batteryNormal, batteryHappy, batterySad;

	}

}
