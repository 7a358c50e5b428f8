/*
 * Drives the in-game overlay panels (store, purchase progress dialog, energy block, pause/result
 * panel, confirm, restore-lives) and the sound settings shown on the pause panel. Each panel opens
 * or closes through a coroutine that enables its objects and fires an animator trigger. It then
 * polls layer 0 until the state named "PanelIn" or "PanelOut" is left before touching the close
 * button or disabling the panel. Stacked panels borrow the one beneath: opening turns off that
 * panel's GraphicRaycaster and fades its blackImage, and closing restores both after the exit
 * animation. Settings changes are written to SaveManager.save, saved at once, and mirrored to
 * labels by UpdateStatus.
 */
namespace RenreVex.UI.InGame {
    using System.Collections;
    using System.Globalization;
    using UnityEngine;
    using UnityEngine.UI;

    public class InGameUIManager : MonoBehaviour {

        /// <summary>
        /// Set in Awake; if more than one manager awakens, the last one to do so is the one stored
        /// here.
        /// </summary>
        public static InGameUIManager instance;

        /// <summary>
        /// Panel groups assigned in the Inspector; the Space attributes only add gaps between these
        /// fields there.
        /// </summary>
        public UITop top;
        [Space(10)]
        public UIEnergyBlock energyBlock;
        [Space(10)]
        public UIPausePanel pause;
        [Space(10)]
        public UIStore store;
        [Space(10)]
        public UILoadingStore loadingStore;
        [Space(10)]
        public UIRestoreLives restoreLives;
        [Space(10)]
        public UIConfirm confirm;
        [Space(10)]
        public UIMisc misc;
        [Space(10)]
        public UIPausePanelBottom pauseBottom;
        [Space(10)]
        public UIEnergyBlockBottom energyBlockBottom;

        void Awake() {
            instance = this;
            // Needs a scene object tagged LoadingPanel: FindGameObjectWithTag returns null when
            // none exists, and the GetComponent call on the next line would then throw. These two
            // misc fields are filled at runtime, replacing any Inspector value.
            misc.loadingPanel = GameObject.FindGameObjectWithTag("LoadingPanel");
            misc.loadingPanelAnimator = misc.loadingPanel.GetComponent<Animator>();
        }

        /// <summary>
        /// Flips musicOn and saves before refreshing, so UpdateStatus and MusicManager both read
        /// the new value.
        /// </summary>
        public void SwitchSound() {
            if (SaveManager.save.musicOn) {
                SaveManager.save.musicOn = false;
                SaveManager.Save();
            } else {
                SaveManager.save.musicOn = true;
                SaveManager.Save();
            }
            UpdateStatus();
            MusicManager.instance.UpdateMusicStatus();
        }

        /// <summary>
        /// Same toggle pattern as SwitchSound, applied to SFXOn; it also ends by asking
        /// MusicManager to update its status.
        /// </summary>
        public void SwitchSFX() {
            if (SaveManager.save.SFXOn) {
                SaveManager.save.SFXOn = false;
                SaveManager.Save();
            } else {
                SaveManager.save.SFXOn = true;
                SaveManager.Save();
            }
            UpdateStatus();
            MusicManager.instance.UpdateMusicStatus();
        }

        /// <summary>
        /// Cycles the music volume 0.33 to 0.5 to 0.1 and back to 0.33. A stored value other than
        /// these three is left unchanged, but it is still copied to both music sources and saved.
        /// </summary>
        public void SwitchMusicVolume() {
            if (SaveManager.save.musicVolume == 0.33f) {
                SaveManager.save.musicVolume = 0.5f;
            } else if (SaveManager.save.musicVolume == 0.5f) {
                SaveManager.save.musicVolume = 0.1f;
            } else if (SaveManager.save.musicVolume == 0.1f) {
                SaveManager.save.musicVolume = 0.33f;
            }
            MusicManager.instance.music1.volume = SaveManager.save.musicVolume;
            MusicManager.instance.music2.volume = SaveManager.save.musicVolume;
            SaveManager.Save();
            UpdateStatus();
        }

        /// <summary>
        /// Same three-step cycle as SwitchMusicVolume, for SFXVolume. The result is copied to each
        /// of the sixteen effect AudioSources below before saving.
        /// </summary>
        public void SwitchSFXVolume() {
            if (SaveManager.save.SFXVolume == 0.33f) {
                SaveManager.save.SFXVolume = 0.5f;
            } else if (SaveManager.save.SFXVolume == 0.5f) {
                SaveManager.save.SFXVolume = 0.1f;
            } else if (SaveManager.save.SFXVolume == 0.1f) {
                SaveManager.save.SFXVolume = 0.33f;
            }
            MusicManager.instance.swipe.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.depleating.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.gear.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.lightingUp.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.button.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.terminalOn.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.loose.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.achievement.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.colision.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.buyPP.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.pause.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.faserHitting.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.faserOff.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.faserOn.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.loadingIn.volume = SaveManager.save.SFXVolume;
            MusicManager.instance.loadingOut.volume = SaveManager.save.SFXVolume;
            SaveManager.Save();
            UpdateStatus();
        }

        /// <summary>
        /// Rewrites the pause-bottom labels from the current state: on/off text for music and SFX,
        /// a title picked from MapManager's win and loose flags, and a level label for each volume.
        /// If win and loose are both true, no title branch matches and pauseText keeps its previous
        /// text. A volume other than 0.1, 0.33 or 0.5 likewise leaves its label unchanged.
        /// </summary>
        public void UpdateStatus() {
            if (SaveManager.save.musicOn) {
                pauseBottom.musicButton.text = UILanguage.ID115();
            } else {
                pauseBottom.musicButton.text = UILanguage.ID116();
            }
            if (SaveManager.save.SFXOn) {
                pauseBottom.SFXButton.text = UILanguage.ID115();
            } else {
                pauseBottom.SFXButton.text = UILanguage.ID116();
            }
            if (MapManager.instance.loose && !MapManager.instance.win) {
                pauseBottom.pauseText.text = UILanguage.ID124();
            }
            if (MapManager.instance.win && !MapManager.instance.loose) {
                pauseBottom.pauseText.text = UILanguage.ID125();
            }
            if (!MapManager.instance.win && !MapManager.instance.loose) {
                pauseBottom.pauseText.text = UILanguage.ID126();
            }
            if (SaveManager.save.musicVolume == 0.1f) {
                pauseBottom.musicVolume.text = UILanguage.ID197();
            }
            if (SaveManager.save.musicVolume == 0.33f) {
                pauseBottom.musicVolume.text = UILanguage.ID196();
            }
            if (SaveManager.save.musicVolume == 0.5f) {
                pauseBottom.musicVolume.text = UILanguage.ID195();
            }
            if (SaveManager.save.SFXVolume == 0.1f) {
                pauseBottom.SFXVolume.text = UILanguage.ID197();
            }
            if (SaveManager.save.SFXVolume == 0.33f) {
                pauseBottom.SFXVolume.text = UILanguage.ID196();
            }
            if (SaveManager.save.SFXVolume == 0.5f) {
                pauseBottom.SFXVolume.text = UILanguage.ID195();
            }
        }
        

        //Store
        public void OpenStoreWrapper() { StartCoroutine(OpenStore()); }
        /// <summary>
        /// Calling an IEnumerator method directly only builds the iterator, so the wrapper above
        /// hands it to StartCoroutine. Before showing the store, it swaps the purchase buttons for
        /// their bought markers according to the save flags. The days-left text uses the custom
        /// "00" format, which rounds TotalDays to a whole number padded to two digits, so 3.6 days
        /// prints as 04.
        /// </summary>
        public IEnumerator OpenStore() {
            top.Disable();
            top.blackImage2.SetTrigger("PartialFadeIn");
            if (SaveManager.save.unlockedLives) {
                store.premiumButton.SetActive(false);
                store.premiumBought.SetActive(true);
            }
            if (SaveManager.save.tempUnlockedLives) {
                store.subscriptionButton.SetActive(false);
                store.subscriptionBought.SetActive(true);
                string remainingLabel = UILanguage.ID122();
                string daysLabel = UILanguage.ID123();
                store.subscriptionBought.GetComponent<Text>().text = string.Format("{0}: {1:00} {2}", remainingLabel, SaveManager.save.tempUnlockedDate.Subtract(System.DateTime.Now).TotalDays, daysLabel);
            }
            store.Enable();
            // SetPanelIn runs a frame after Enable, once the freshly activated panel has been live
            // for a frame.
            yield return null;
            store.SetPanelIn();
            yield return null;
            // Yields at least one frame, then keeps yielding while layer 0 reports the PanelIn
            // state; the close button is set enabled only after that.
            do {
                yield return null;
            } while (store.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));
            store.closeButton.enabled = true;
            yield return null;
        }
        public void CloseStoreWrapper() { StartCoroutine(CloseStore()); }
        /// <summary>
        /// The fade and exit trigger start together. The store is deactivated and the top bar
        /// re-enabled only once layer 0 leaves PanelOut.
        /// </summary>
        public IEnumerator CloseStore() {
            top.blackImage2.SetTrigger("PartialFadeOut");
            store.SetPanelOut();
            store.closeButton.enabled = false;
            yield return null;
            do {
                yield return null;
            } while (store.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            store.Disable();
            top.Enable();
            yield return null;
        }

        public void OpenStoreOnTopOfPauseWrapper() { StartCoroutine(OpenStoreOnTopOfPause()); }
        /// <summary>
        /// Same as OpenStore, but it dims the pause panel's blackImage instead of the top one. It
        /// also disables the pause raycaster, so the pause panel underneath takes no clicks while
        /// the store is up.
        /// </summary>
        public IEnumerator OpenStoreOnTopOfPause() {
            top.Disable();
            pause.blackImage.SetTrigger("PartialFadeIn");
            pause.raycaster.enabled = false;
            if (SaveManager.save.unlockedLives) {
                store.premiumButton.SetActive(false);
                store.premiumBought.SetActive(true);
            }
            if (SaveManager.save.tempUnlockedLives) {
                store.subscriptionButton.SetActive(false);
                store.subscriptionBought.SetActive(true);
                string remainingLabel = UILanguage.ID122();
                string daysLabel = UILanguage.ID123();
                store.subscriptionBought.GetComponent<Text>().text = string.Format("{0}: {1:00} {2}", remainingLabel, SaveManager.save.tempUnlockedDate.Subtract(System.DateTime.Now).TotalDays, daysLabel);
            }
            store.Enable();
            yield return null;
            store.SetPanelIn();
            yield return null;
            do {
                yield return null;
            } while (store.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));
            store.closeButton.enabled = true;
            yield return null;
        }
        public void CloseStoreOnTopOfPauseWrapper() { StartCoroutine(CloseStoreOnTopOfPause()); }
        /// <summary>
        /// Gives input back to the pause panel at once, before the store's exit animation ends. The
        /// store is disabled and the top bar enabled only after PanelOut is left.
        /// </summary>
        public IEnumerator CloseStoreOnTopOfPause() {
            pause.blackImage.SetTrigger("PartialFadeOut");
            pause.raycaster.enabled = true;
            store.SetPanelOut();
            store.closeButton.enabled = false;
            yield return null;
            do {
                yield return null;
            } while (store.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            store.Disable();
            top.Enable();
            yield return null;
        }



        public void OpenLoadingStoreWrapper () { StartCoroutine(OpenLoadingStore()); }
        /// <summary>
        /// Opens the progress dialog over the store with only the loading child shown. The close
        /// button is enabled but made non-interactable after SetPanelIn, so it stays unusable until
        /// LoadingStoreSuccess or LoadingStoreError sets interactable again. This coroutine does
        /// not wait for PanelIn to finish.
        /// </summary>
        public IEnumerator OpenLoadingStore() {
            store.raycaster.enabled = false;
            store.blackImage.SetTrigger("PartialFadeIn");
            loadingStore.Enable();
            loadingStore.loading.SetActive(true);
            loadingStore.success.SetActive(false);
            loadingStore.error.SetActive(false);
            loadingStore.closeButton.enabled = true;
            yield return null;
            loadingStore.SetPanelIn();
            loadingStore.closeButton.interactable = false;
            yield return null;
        }
        public void CloseLoadingStoreWrapper() { StartCoroutine(CloseLoadingStore()); }
        /// <summary>
        /// The store's raycaster comes back only after the dialog leaves PanelOut and is disabled.
        /// </summary>
        public IEnumerator CloseLoadingStore() {
            store.blackImage.SetTrigger("PartialFadeOut");
            loadingStore.closeButton.enabled = false;
            loadingStore.SetPanelOut();
            yield return null;
            do {
                yield return null;
            } while (loadingStore.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            loadingStore.Disable();
            store.raycaster.enabled = true;
        }
        /// <summary>
        /// Result callback: exactly one of the loading, success and error children is shown, and
        /// the close button becomes usable again.
        /// </summary>
        public void LoadingStoreSuccess() {
            loadingStore.loading.SetActive(false);
            loadingStore.success.SetActive(true);
            loadingStore.error.SetActive(false);
            loadingStore.closeButton.interactable = true;
        }
        /// <summary>
        /// Counterpart of LoadingStoreSuccess, with the error child shown instead.
        /// </summary>
        public void LoadingStoreError() {
            loadingStore.loading.SetActive(false);
            loadingStore.success.SetActive(false);
            loadingStore.error.SetActive(true);
            loadingStore.closeButton.interactable = true;
        }

        //EnergyBlock
        public void UpdatePPAndWattsValue(int value) {
            // Refreshes the top-bar totals, and for a non-zero value also animates a delta label.
            // The culture named by UILanguage.ID140 decides the group separator for "N0", which
            // prints whole numbers with no decimals, for example 12345 as 12,345 under an English
            // culture.
            var culture = new CultureInfo(UILanguage.ID140());
            top.earnedPPText.text = string.Format("{0} PP", SaveManager.save.powerPoints.ToString("N0", culture));
            top.earnedWattsText.text = string.Format("{0} W", SaveManager.save.watts.ToString("N0", culture));

            // Zero changes nothing further. A positive value gets an explicit "+ " (5 shows as "+
            // 5 PP"). A negative value keeps the minus sign from its own formatting after a
            // leading space (-5 shows as " -5 PP").
            if (value != 0) {
                if (value > 0) {
                    top.extraPP.text = string.Format("+ {0} PP", value);
                } else {
                    top.extraPP.text = string.Format(" {0} PP", value);
                }
                top.extraPPAnimator.SetTrigger("In");
            }
        }
        public void OpenEnergyBlockWrapper() { StartCoroutine(OpenEnergyBlock()); }
        /// <summary>
        /// Pauses the map through MapManager.paused before anything else and shows the earned-PP
        /// and watts counters with the current saved totals. The counters are activated one frame
        /// before their "In" triggers are set.
        /// </summary>
        public IEnumerator OpenEnergyBlock() {
            MusicManager.instance.PlayPause();
            MapManager.instance.paused = true;
            top.Disable();
            top.earnedPP.gameObject.SetActive(true);
            top.earnedWatts.gameObject.SetActive(true);
            yield return null;
            top.earnedPP.SetTrigger("In");
            top.earnedWatts.SetTrigger("In");

            var culture = new CultureInfo(UILanguage.ID140());
            top.earnedPPText.text = string.Format("{0} PP", SaveManager.save.powerPoints.ToString("N0", culture));
            top.earnedWattsText.text = string.Format("{0} W", SaveManager.save.watts.ToString("N0", culture));

            energyBlock.Enable();
            yield return null;
            energyBlock.SetPanelIn();
            yield return null;
            do {
                yield return null;
            } while (energyBlock.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));
            energyBlock.closeButton.enabled = true;
            yield return null;
        }
        public void CloseEnergyBlockWrapper() { StartCoroutine(CloseEnergyBlock()); }
        public IEnumerator CloseEnergyBlock() {
            top.earnedPP.SetTrigger("Out");
            top.earnedWatts.SetTrigger("Out");

            // Every gear in the map re-runs CheckGearAvailability before the panel animates out.
            foreach (GearControl gear in MapManager.instance.map.gears) {
                gear.CheckGearAvailability();
            }

            energyBlock.SetPanelOut();
            energyBlock.closeButton.enabled = false;
            yield return null;
            do {
                yield return null;
            } while (energyBlock.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            energyBlock.Disable();
            top.Enable();
            top.earnedPP.gameObject.SetActive(false);
            top.earnedWatts.gameObject.SetActive(false);
            yield return null;
            // Unpausing comes last, a frame after the panel and counters have been disabled.
            MapManager.instance.paused = false;
            yield return null;
        }



        // Pause
        public void OpenPausePanelWrapper() { StartCoroutine(OpenPausePanel()); }
        /// <summary>
        /// Builds the pause panel, which also serves as the win/lose result screen; the PlayPause
        /// sound plays only while neither flag is set. GameController.active and MapManager.paused
        /// are set here and restored only at the end of ClosePausePanel.
        /// </summary>
        public IEnumerator OpenPausePanel() {
            if (!MapManager.instance.win && !MapManager.instance.loose) {
                MusicManager.instance.PlayPause();
            }
            GameController.instance.active = false;
            MapManager.instance.paused = true;
            top.Disable();
            if (MapManager.instance.win) {
                pause.blocked.SetActive(false);
            }
            // On a win, shows three status icons and fills them from PPsMade: 0 leaves all three
            // empty, and 2 fills the first two. A value outside 0 to 3 leaves the sprites as they
            // were. The sprites load from Resources paths, so they must sit under a Resources
            // folder.
            if (MapManager.instance.win) {
                top.status01.gameObject.SetActive(true);
                top.status02.gameObject.SetActive(true);
                top.status03.gameObject.SetActive(true);
                if (MapManager.instance.PPsMade == 0) {
                    top.status01.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
                    top.status02.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
                    top.status03.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
                }
                if (MapManager.instance.PPsMade == 1) {
                    top.status01.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFullLight");
                    top.status02.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
                    top.status03.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
                }
                if (MapManager.instance.PPsMade == 2) {
                    top.status01.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFullLight");
                    top.status02.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFullLight");
                    top.status03.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
                }
                if (MapManager.instance.PPsMade == 3) {
                    top.status01.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFullLight");
                    top.status02.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFullLight");
                    top.status03.overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFullLight");
                }
                yield return null;
            }
            if (MapManager.instance.win) {
                pause.batteryNormal.SetActive(false);
                pause.batteryHappy.SetActive(true);
                pause.closeButton.interactable = false;
            }
            // After a win or a loss, the close button is made non-interactable, so the result
            // screen cannot be dismissed through it.
            if (MapManager.instance.loose) {
                pause.batteryNormal.SetActive(false);
                pause.batterySad.SetActive(true);
                pause.closeButton.interactable = false;
            }
            top.earnedPP.gameObject.SetActive(true);
            top.earnedWatts.gameObject.SetActive(true);
            yield return null;
            top.earnedPP.SetTrigger("In");
            top.earnedWatts.SetTrigger("In");

            // On a win, the header shows the saved totals minus MapManager's toWinPP and
            // toWinWatts; otherwise it shows the plain saved totals.
            if (MapManager.instance.win) {
                var culture = new CultureInfo(UILanguage.ID140());
                top.earnedPPText.text = string.Format("{0} PP", (SaveManager.save.powerPoints - MapManager.instance.toWinPP).ToString("N0", culture));
                top.earnedWattsText.text = string.Format("{0} W", (SaveManager.save.watts - MapManager.instance.toWinWatts).ToString("N0", culture));
            } else {
                var culture = new CultureInfo(UILanguage.ID140());
                top.earnedPPText.text = string.Format("{0} PP", SaveManager.save.powerPoints.ToString("N0", culture));
                top.earnedWattsText.text = string.Format("{0} W", SaveManager.save.watts.ToString("N0", culture));
            }


            // The watts bonus is the level's watts minus steps taken, shown as 0 when that is not
            // positive. For example, 100 watts and 30 steps shows "+ 70 W".
            if (MapManager.instance.watts - MapManager.instance.steps > 0) {
                var culture = new CultureInfo(UILanguage.ID140());
                pause.watts.text = string.Format("+ {0} W", (MapManager.instance.watts - MapManager.instance.steps).ToString("N0", culture));
            } else {
                var culture = new CultureInfo(UILanguage.ID140());
                pause.watts.text = string.Format("+ {0} W", 0);
            }

            // The PP reward grows with the surplus (watts minus steps) relative to watts: above
            // 10% gives 1, above 40% gives 2, above 70% gives 3, and each later test overrides the
            // earlier one. originalPP is then subtracted and the result floored at 0. Example: 100
            // watts and 50 steps give a surplus of 50, which passes 10 and 40 but not 70, so 2;
            // with originalPP 1 the label reads "+ 1 PP".
            int pointsToWin = 0;
            if (MapManager.instance.watts - MapManager.instance.steps > 0) {
                pointsToWin = 0;
            }
            if (MapManager.instance.watts - MapManager.instance.steps > 0.10f * MapManager.instance.watts) {
                pointsToWin = 1;
            }
            if (MapManager.instance.watts - MapManager.instance.steps > 0.40f * MapManager.instance.watts) {
                pointsToWin = 2;
            }
            if (MapManager.instance.watts - MapManager.instance.steps > 0.70f * MapManager.instance.watts) {
                pointsToWin = 3;
            }
            pointsToWin -= MapManager.instance.originalPP;
            if (pointsToWin < 0) {
                pointsToWin = 0;
            }
            pause.points.text = string.Format("+ {0} PP", pointsToWin);

            // Both halves of the pause panel are enabled and animated in together. UpdateStatus
            // runs after SetPanelIn, once the bottom labels are active. Only the top half's
            // animator is polled before the close button is enabled.
            top.blackImage2.SetTrigger("PartialFadeIn");
            pause.Enable();
            pauseBottom.Enable();
            yield return null;
            pause.SetPanelIn();
            pauseBottom.SetPanelIn();
            pauseBottom.raycaster.enabled = true;
            yield return null;
            UpdateStatus();
            do {
                yield return null;
            } while (pause.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));
            pause.closeButton.enabled = true;
            yield return null;
        }
        public void ClosePausePanelWrapper() { StartCoroutine(ClosePausePanel()); }
        /// <summary>
        /// Reverses OpenPausePanel: the bottom raycaster goes off first, then both halves animate
        /// out. Only the pause animator is watched for PanelOut before both halves are disabled.
        /// Game input and the map resume a frame after the top bar is restored.
        /// </summary>
        public IEnumerator ClosePausePanel() {
            top.blackImage2.SetTrigger("PartialFadeOut");
            top.earnedPP.SetTrigger("Out");
            top.earnedWatts.SetTrigger("Out");

            pauseBottom.raycaster.enabled = false;
            pause.SetPanelOut();
            pause.closeButton.enabled = false;
            pauseBottom.SetPanelOut();
            yield return null;
            do {
                yield return null;
            } while (pause.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            pause.Disable();
            pauseBottom.Disable();
            top.Enable();
            top.earnedPP.gameObject.SetActive(false);
            top.earnedWatts.gameObject.SetActive(false);
            yield return null;
            GameController.instance.active = true;
            MapManager.instance.paused = false;
            yield return null;
        }


        // Confirm
        public void OpenConfirmWrapper() { StartCoroutine(OpenConfirm()); }
        /// <summary>
        /// Stacks the confirm dialog over the pause panel, whose raycaster stays off until
        /// CloseConfirm finishes the exit animation. There is no wait for PanelIn here.
        /// </summary>
        public IEnumerator OpenConfirm() {
            pause.raycaster.enabled = false;
            pause.blackImage.SetTrigger("PartialFadeIn");
            confirm.Enable();
            confirm.closeButton.enabled = true;
            yield return null;
            confirm.SetPanelIn();
            yield return null;
        }
        public void CloseConfirmWrapper() { StartCoroutine(CloseConfirm()); }
        public IEnumerator CloseConfirm() {
            pause.blackImage.SetTrigger("PartialFadeOut");
            confirm.closeButton.enabled = false;
            confirm.SetPanelOut();
            yield return null;
            do {
                yield return null;
            } while (confirm.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            confirm.Disable();
            pause.raycaster.enabled = true;
        }

        // RestoreLives
        public void OpenRestoreLivesWrapper() { StartCoroutine(OpenRestoreLives()); }
        /// <summary>
        /// Same stacking as OpenConfirm, one level higher: the confirm dialog's raycaster and
        /// blackImage are the ones borrowed.
        /// </summary>
        public IEnumerator OpenRestoreLives() {
            confirm.raycaster.enabled = false;
            confirm.blackImage.SetTrigger("PartialFadeIn");
            restoreLives.Enable();
            restoreLives.closeButton.enabled = true;
            yield return null;
            restoreLives.SetPanelIn();
            yield return null;
        }
        public void CloseRestoreLivesWrapper() { StartCoroutine(CloseRestoreLives()); }
        public IEnumerator CloseRestoreLives() {
            confirm.blackImage.SetTrigger("PartialFadeOut");
            restoreLives.closeButton.enabled = false;
            restoreLives.SetPanelOut();
            yield return null;
            do {
                yield return null;
            } while (restoreLives.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            restoreLives.Disable();
            confirm.raycaster.enabled = true;
        }

        //Energy Block Bottom
        public void OpenEnergyBlockBottomWrapper() { StartCoroutine(OpenEnergyBlockBottom()); }
        /// <summary>
        /// Shows the bottom energy panel only briefly. If the panel is inactive, it is enabled and
        /// animated in; the coroutine then waits until layer 0 leaves PanelIn and disables it. If
        /// the panel is already active, the enable and trigger are skipped, but the wait and
        /// Disable still run.
        /// </summary>
        public IEnumerator OpenEnergyBlockBottom() {
            if (!energyBlockBottom.panel.activeSelf) {
                energyBlockBottom.Enable();
                yield return null;
                energyBlockBottom.SetPanelIn();
            }
            yield return null;
            do {
                yield return null;
            } while (energyBlockBottom.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));
            energyBlockBottom.Disable();
        }
    }
}
