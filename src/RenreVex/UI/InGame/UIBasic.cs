/*
 * Serializable groups of scene references for the in-game panels, filled in the Inspector and
 * driven by InGameUIManager's coroutines. Every group except UIMisc derives from UIBasic and adds
 * the buttons, raycasters, overlays and child objects that the manager toggles.
 */
namespace RenreVex.UI.InGame {
    using UnityEngine;
    using UnityEngine.UI;

    [System.Serializable]
    public class UIStore : UIBasic {
        public GraphicRaycaster raycaster;
        public Button closeButton;
        public GameObject premiumButton;
        public GameObject subscriptionButton;
        public GameObject premiumBought;
        public GameObject subscriptionBought;
        public Animator blackImage;
        /// <summary>
        /// These overrides tie the store's close button to the panel: Enable turns it on, while
        /// Disable and SetPanelOut turn it off, the latter while firing the "Out" trigger.
        /// </summary>
        override public void Enable() {
            panel.SetActive(true);
            closeButton.enabled = true;
        }
        override public void Disable() {
            panel.SetActive(false);
            closeButton.enabled = false;
        }
        override public void SetPanelOut() {
            panelAnimator.SetTrigger("Out");
            closeButton.enabled = false;
        }
    }

    [System.Serializable]
    public class UILoadingStore : UIBasic {
        public Button closeButton;
        /// <summary>
        /// InGameUIManager keeps exactly one of these three active at a time through
        /// OpenLoadingStore and the result callbacks.
        /// </summary>
        public GameObject loading;
        public GameObject success;
        public GameObject error;
    }

    [System.Serializable]
    public class UIRestoreLives : UIBasic {
        public Button closeButton;
    }

    [System.Serializable]
    public class UIConfirm : UIBasic {
        public GraphicRaycaster raycaster;
        public Animator blackImage;
        public Button closeButton;
        public Button confirmButton;
    }

    [System.Serializable]
    public class UIMisc {
        public GameObject background;
        public GameObject foreground;
        public GameObject collider;
        /// <summary>
        /// InGameUIManager.Awake assigns these two at runtime from the object tagged LoadingPanel.
        /// </summary>
        public GameObject loadingPanel;
        public Animator loadingPanelAnimator;
        public Animator camera;
    }

    [System.Serializable]
    public class UIPausePanelBottom : UIBasic {
        public GraphicRaycaster raycaster;
        /// <summary>
        /// InGameUIManager.UpdateStatus rewrites these texts on every call, from the save flags,
        /// volumes and win/loss state.
        /// </summary>
        public Text musicButton;
        public Text SFXButton;
        public Text musicVolume;
        public Text SFXVolume;
        public Text music;
        public Text SFX;
        public Text pauseText;
    }

    [System.Serializable]
    public class UIEnergyBlockBottom : UIBasic {
    }
}
