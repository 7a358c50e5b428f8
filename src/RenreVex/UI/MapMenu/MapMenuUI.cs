/*
 * Drives the map menu's modal panels, each with an Open and a Close coroutine started through a
 * void Wrapper, because calling an IEnumerator method without StartCoroutine runs none of its
 * body. Opening locks the scroll and top bar, fades the shared black background in, enables the
 * panel and triggers PanelIn. It then waits for that animator state to end before enabling the
 * panel's close control. Closing runs the reverse. Some dialogs hand over to the store or leave
 * the background up, tracked by isBackgroundOn, until ReleaseUI restores the menu.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;

namespace RenreVex.UI.MapMenu {
    public class MapMenuUI : MonoBehaviour {
        /// <summary>
        /// Assigned in Awake, so the last MapMenuUI to wake is the one reached by other scripts
        /// such as MapMenuMasksControl.BuyMask.
        /// </summary>
        public static MapMenuUI instance;

        public bool canReleaseUI;
        /// <summary>
        /// Set by OpenDailyLogin, OpenRandomAdvertisement and OpenCloudSave, whose Close coroutines
        /// never fade the background out. Stacking two of the first two fades in only once, and
        /// ReleaseUI fades out only while this is true.
        /// </summary>
        public bool isBackgroundOn;

        public UIScroll scroll;

        [Space(10)] public UITop top;
        [Space(10)] public UIBlackBackground background;
        [Space(10)] public UIStore store;
        [Space(10)] public UILoadingStore loadingStore;
        [Space(10)] public UIAchievements achievements;
        [Space(10)] public UIDailyLogin dailyLogin;
        [Space(10)] public UIMaskStore maskStore;
        [Space(10)] public UIRestoreLives restoreLives;
        [Space(10)] public UIAdvertisement advertisement;
        [Space(10)] public UIRandomAdvertisement randomAdvertisement;
        [Space(10)] public UIComingSoon comingSoon;
        [Space(10)] public UICloudSave cloudSave;
        [Space(10)] public UIPlayServices playServices;

        void Awake() {
            instance = this;
        }

        /// <summary>
        /// Restores what CloseDailyLogin, CloseRandomAdvertisement and CloseCloudSave leave
        /// untouched: scroll, top and, if isBackgroundOn, the background.
        /// </summary>
        public void ReleaseUI() {
            scroll.Enable();
            top.Enable();

            if(isBackgroundOn) {
                background.PartialFadeOut();
            }
            isBackgroundOn = false;

            canReleaseUI = true;
        }
        
        public void OpenStoreWrapper() {
            StartCoroutine(OpenStore());
        }
        /// <summary>
        /// Before showing, purchase state is re-read from the save. A bought premium or an active
        /// subscription swaps its buy button for the bought label. The same block is repeated in
        /// CloseLoadingStore, CloseMaskStoreAndOpenStore and CloseRestoreLivesAndOpenStore.
        /// </summary>
        public IEnumerator OpenStore() {
            scroll.Disable();
            top.Disable();

            if(SaveManager.save.unlockedLives) {
                store.premiumButton.SetActive(false);
                store.premiumBought.SetActive(true);
            }
            if(SaveManager.save.tempUnlockedLives) {
                store.subscriptionButton.SetActive(false);
                store.subscriptionBought.SetActive(true);

                string remainingLabel = UILanguage.ID122();//EN = Remaining, ES1 = Restante, ES2 = Restante
                string daysLabel = UILanguage.ID123(); //EN = days, ES1 = dias, ES2 = días
                // {1:00} rounds TotalDays to a whole number of at least two digits. For example,
                // 3.6 days left prints 04 and 12.2 prints 12, while a date already passed prints a
                // negative count such as -02.
                store.subscriptionBought.GetComponent<Text>().text = string.Format("{0}: {1:00} {2}", remainingLabel, SaveManager.save.tempUnlockedDate.Subtract(DateTime.Now).TotalDays, daysLabel);
            }

            // SetPanelIn waits one frame after Enable, so the panel is already active when its
            // animation is triggered.
            background.PartialFadeIn();
            store.Enable();

            yield return null;
            store.SetPanelIn();

            // This extra frame lets the animator enter PanelIn before it is tested. The do-while
            // then waits at least one more frame and stops once layer 0 is in any state not named
            // PanelIn. If the trigger has not taken effect by then, the loop ends early.
            yield return null;
            do {
                yield return null;
            } while (store.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));

            // The close button stays disabled until the open animation is over, so CloseStore
            // cannot start while PanelIn is playing.
            store.closeButton.enabled = true;

            yield return null;
        }

        public void CloseStoreWrapper() {
            StartCoroutine(CloseStore());
        }
        /// <summary>
        /// The close button is disabled at once, so a second press cannot start another CloseStore
        /// during PanelOut.
        /// </summary>
        public IEnumerator CloseStore() {
            background.PartialFadeOut();
            store.SetPanelOut();
            store.closeButton.enabled = false;

            yield return null;
            do {
                yield return null;
            } while(store.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            // The store is deactivated only once layer 0 has left PanelOut, and scroll and top
            // unlock after that.
            store.Disable();
            
            scroll.Enable();
            top.Enable();

            yield return null;
        }

        public void OpenLoadingStoreWrapper() {
            StartCoroutine(OpenLoadingStore());
        }
        /// <summary>
        /// Overlays the store instead of replacing it. The store's raycaster is switched off so it
        /// takes no clicks, and its own black image fades in. Unlike the other Open coroutines,
        /// this one does not wait for PanelIn.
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
            // The close button is enabled but not interactable: it is visible and unclickable
            // until LoadingStoreSuccess or LoadingStoreError arrives.
            loadingStore.closeButton.interactable = false;

            yield return null;
        }

        public void CloseLoadingStoreWrapper() {
            StartCoroutine(CloseLoadingStore());
        }
        /// <summary>
        /// Re-reading unlockedLives and tempUnlockedLives here lets a flag set while this panel was
        /// open show on the store beneath it.
        /// </summary>
        public IEnumerator CloseLoadingStore() {
            store.blackImage.SetTrigger("PartialFadeOut");

            if(SaveManager.save.unlockedLives) {
                store.premiumButton.SetActive(false);
                store.premiumBought.SetActive(true);
            }
            if(SaveManager.save.tempUnlockedLives) {
                store.subscriptionButton.SetActive(false);
                store.subscriptionBought.SetActive(true);

                // The labels depend on the system language. For any language other than English,
                // Portuguese or Spanish, both stay empty and the text reads like ": 04 ".
                string remainingLabel = string.Empty; //EN = Remaining, ES1 = Restante, ES2 = Restante
                if(Application.systemLanguage == SystemLanguage.English) {
                    remainingLabel = "Remaining";
                }
                if(Application.systemLanguage == SystemLanguage.Portuguese) {
                    remainingLabel = "Restante";
                }
                if(Application.systemLanguage == SystemLanguage.Spanish) {
                    remainingLabel = "Restante";
                }
                string daysLabel = string.Empty; //EN = days, ES1 = dias, ES2 = días
                if(Application.systemLanguage == SystemLanguage.English) {
                    daysLabel = "days";
                }
                if(Application.systemLanguage == SystemLanguage.Portuguese) {
                    daysLabel = "dias";
                }
                if(Application.systemLanguage == SystemLanguage.Spanish) {
                    daysLabel = "días";
                }
                store.subscriptionBought.GetComponent<Text>().text = string.Format("{0}: {1:00} {2}", remainingLabel, SaveManager.save.tempUnlockedDate.Subtract(DateTime.Now).TotalDays, daysLabel);
            }

            loadingStore.closeButton.enabled = false;

            loadingStore.SetPanelOut();

            yield return null;
            do {
                yield return null;
            } while(loadingStore.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            loadingStore.Disable();
            // The store takes clicks again only after the loading panel has finished PanelOut and
            // been disabled.
            store.raycaster.enabled = true;
        }

        /// <summary>
        /// Only switches which result is visible and unlocks the close button. The panel stays open
        /// until CloseLoadingStore runs.
        /// </summary>
        public void LoadingStoreSuccess() {
            loadingStore.loading.SetActive(false);
            loadingStore.success.SetActive(true);
            loadingStore.error.SetActive(false);
            loadingStore.closeButton.interactable = true;
        }
        public void LoadingStoreError() {
            loadingStore.loading.SetActive(false);
            loadingStore.success.SetActive(false);
            loadingStore.error.SetActive(true);
            loadingStore.closeButton.interactable = true;
        }

        public void OpenAchievementsWrapper() {
            StartCoroutine(OpenAchievements());
        }
        /// <summary>
        /// Follows the same open sequence as OpenStore, without the purchase refresh.
        /// </summary>
        public IEnumerator OpenAchievements() {
            scroll.Disable();
            top.Disable();

            background.PartialFadeIn();
            achievements.Enable();

            yield return null;
            achievements.SetPanelIn();

            yield return null;
            do {
                yield return null;
            } while(achievements.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));

            achievements.closeButton.enabled = true;

            yield return null;
        }

        public void CloseAchievementsWrapper() {
            StartCoroutine(CloseAchievements());
        }
        public IEnumerator CloseAchievements() {
            background.PartialFadeOut();
            achievements.SetPanelOut();
            achievements.closeButton.enabled = false;

            yield return null;
            do {
                yield return null;
            } while(achievements.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            // Achievements is disabled before scroll and top are unlocked, so the menu cannot be
            // scrolled while the panel is still active.
            achievements.Disable();
            
            scroll.Enable();
            top.Enable();

            yield return null;
        }

        public void OpenDailyLoginWrapper() {
            StartCoroutine(OpenDailyLogin());
        }
        /// <summary>
        /// Fades the background in only if no earlier dialog left it on. CloseDailyLogin leaves the
        /// background, scroll and top for ReleaseUI.
        /// </summary>
        public IEnumerator OpenDailyLogin() {
            scroll.Disable();
            top.Disable();

            if(!isBackgroundOn) {
                background.PartialFadeIn();
            }
            isBackgroundOn = true;
            dailyLogin.Enable();

            yield return null;
            dailyLogin.SetPanelIn();

            yield return null;
            do {
                yield return null;
            } while(dailyLogin.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));

            // Here the claim button, not a close button, is unlocked once PanelIn ends.
            dailyLogin.claimButton.enabled = true;

            yield return null;
        }

        public void CloseDailyLoginWrapper() {
            StartCoroutine(CloseDailyLogin());
        }
        public IEnumerator CloseDailyLogin() {
            dailyLogin.SetPanelOut();
            dailyLogin.claimButton.enabled = false;
            
            yield return null;
            do {
                yield return null;
            } while(dailyLogin.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            dailyLogin.Disable();
            // earnLoginPP is cleared and saved only after PanelOut ends and the panel is disabled.
            // If the coroutine stops sooner, the flag stays set in the save.
            SaveManager.save.earnLoginPP = false;
            SaveManager.Save();

            yield return null;
        }

        public void OpenAdvertisementWrapper() {
            StartCoroutine(OpenAdvertisement());
        }
        /// <summary>
        /// Resets the panel to its first view on every open, whatever a previous visit left
        /// showing.
        /// </summary>
        public IEnumerator OpenAdvertisement() {
            scroll.Disable();
            top.Disable();

            background.PartialFadeIn();
            advertisement.Enable();

            yield return null;
            // This runs one frame after Enable: only watchAds is shown, and the loading, failure,
            // complete, skipped and limit views are hidden.
            advertisement.watchAds.SetActive(true);

            advertisement.loading.SetActive(false);
            advertisement.loadingFailed.SetActive(false);
            advertisement.complete.SetActive(false);
            advertisement.skipped.SetActive(false);

            advertisement.limitedReached.SetActive(false);

            advertisement.SetPanelIn();

            yield return null;
            do {
                yield return null;
            } while(advertisement.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));

            advertisement.closeButton.enabled = true;

            yield return null;
        }

        public void CloseAdvertisementWrapper() {
            StartCoroutine(CloseAdvertisement());
        }
        public IEnumerator CloseAdvertisement() {
            background.PartialFadeOut();
            advertisement.SetPanelOut();
            advertisement.closeButton.enabled = false;

            yield return null;
            do {
                yield return null;
            } while(advertisement.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            advertisement.Disable();
            
            scroll.Enable();
            top.Enable();

            yield return null;
        }

        public void OpenMaskStoreWrapper() {
            StartCoroutine(OpenMaskStore());
        }
        /// <summary>
        /// Each mask slot's browsed selection is reset to the mask saved for that slot, and its UI
        /// is rebuilt before the panel shows. maskControl must hold at least as many entries as
        /// SaveManager.save.selectedMask, or the indexing throws.
        /// </summary>
        public IEnumerator OpenMaskStore() {
            scroll.Disable();
            top.Disable();

            background.PartialFadeIn();

            for(int i = 0; i < SaveManager.save.selectedMask.Count; i++) {
                MapMenuMasksControl.instance.maskControl[i].selected = SaveManager.save.selectedMask[i];
                MapMenuMasksControl.instance.UpdateMaskUI(i);
            }
            maskStore.Enable();

            yield return null;
            maskStore.SetPanelIn();

            yield return null;
            do {
                yield return null;
            } while(maskStore.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));

            maskStore.closeButton.enabled = true;

            yield return null;
        }

        public void CloseMaskStoreWrapper() {
            StartCoroutine(CloseMaskStore());
        }
        public IEnumerator CloseMaskStore() {
            background.PartialFadeOut();
            maskStore.SetPanelOut();
            maskStore.closeButton.enabled = false;

            yield return null;
            do {
                yield return null;
            } while(maskStore.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            maskStore.Disable();

            scroll.Enable();
            top.Enable();

            yield return null;
        }

        public void CloseMaskStoreAndOpenStoreWrapper() {
            StartCoroutine(CloseMaskStoreAndOpenStore());
        }
        /// <summary>
        /// Hands the mask store over to the store; BuyMask calls this when the price exceeds
        /// powerPoints. The background is neither faded out nor in, and scroll and top stay
        /// disabled, so they carry over to the store until CloseStore restores them.
        /// </summary>
        public IEnumerator CloseMaskStoreAndOpenStore() {
            maskStore.SetPanelOut();
            maskStore.closeButton.enabled = false;

            yield return null;
            do {
                yield return null;
            } while(maskStore.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            // The store is enabled only after the mask store has finished PanelOut and been
            // deactivated, so the two panels never animate at once.
            maskStore.Disable();

            if(SaveManager.save.unlockedLives) {
                store.premiumButton.SetActive(false);
                store.premiumBought.SetActive(true);
            }
            if(SaveManager.save.tempUnlockedLives) {
                store.subscriptionButton.SetActive(false);
                store.subscriptionBought.SetActive(true);

                string remainingLabel = string.Empty; //EN = Remaining, ES1 = Restante, ES2 = Restante
                if(Application.systemLanguage == SystemLanguage.English) {
                    remainingLabel = "Remaining";
                }
                if(Application.systemLanguage == SystemLanguage.Portuguese) {
                    remainingLabel = "Restante";
                }
                if(Application.systemLanguage == SystemLanguage.Spanish) {
                    remainingLabel = "Restante";
                }
                string daysLabel = string.Empty; //EN = days, ES1 = dias, ES2 = días
                if(Application.systemLanguage == SystemLanguage.English) {
                    daysLabel = "days";
                }
                if(Application.systemLanguage == SystemLanguage.Portuguese) {
                    daysLabel = "dias";
                }
                if(Application.systemLanguage == SystemLanguage.Spanish) {
                    daysLabel = "días";
                }
                store.subscriptionBought.GetComponent<Text>().text = string.Format("{0}: {1:00} {2}", remainingLabel, SaveManager.save.tempUnlockedDate.Subtract(DateTime.Now).TotalDays, daysLabel);
            }

            store.Enable();

            yield return null;
            store.SetPanelIn();

            yield return null;
            do {
                yield return null;
            } while(store.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));

            store.closeButton.enabled = true;

            yield return null;
            yield return null;
        }

        public void OpenRestoreLivesWrapper() {
            StartCoroutine(OpenRestoreLives());
        }
        /// <summary>
        /// Follows the same open sequence as OpenAchievements.
        /// </summary>
        public IEnumerator OpenRestoreLives() {
            scroll.Disable();
            top.Disable();

            background.PartialFadeIn();
            restoreLives.Enable();

            yield return null;
            restoreLives.SetPanelIn();

            yield return null;
            do {
                yield return null;
            } while(restoreLives.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));

            restoreLives.closeButton.enabled = true;

            yield return null;
        }

        public void CloseRestoreLivesWrapper() {
            StartCoroutine(CloseRestoreLives());
        }
        public IEnumerator CloseRestoreLives() {
            background.PartialFadeOut();
            restoreLives.SetPanelOut();
            restoreLives.closeButton.enabled = false;

            yield return null;
            do {
                yield return null;
            } while(restoreLives.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            restoreLives.Disable();

            scroll.Enable();
            top.Enable();

            yield return null;
        }

        public void CloseRestoreLivesAndOpenStoreWrapper() {
            StartCoroutine(CloseRestoreLivesAndOpenStore());
        }
        /// <summary>
        /// Makes the same hand-over as CloseMaskStoreAndOpenStore, starting from the restore-lives
        /// panel.
        /// </summary>
        public IEnumerator CloseRestoreLivesAndOpenStore() {
            restoreLives.SetPanelOut();
            restoreLives.closeButton.enabled = false;

            yield return null;
            do {
                yield return null;
            } while(restoreLives.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            restoreLives.Disable();

            if(SaveManager.save.unlockedLives) {
                store.premiumButton.SetActive(false);
                store.premiumBought.SetActive(true);
            }
            if(SaveManager.save.tempUnlockedLives) {
                store.subscriptionButton.SetActive(false);
                store.subscriptionBought.SetActive(true);

                string remainingLabel = string.Empty; //EN = Remaining, ES1 = Restante, ES2 = Restante
                if(Application.systemLanguage == SystemLanguage.English) {
                    remainingLabel = "Remaining";
                }
                if(Application.systemLanguage == SystemLanguage.Portuguese) {
                    remainingLabel = "Restante";
                }
                if(Application.systemLanguage == SystemLanguage.Spanish) {
                    remainingLabel = "Restante";
                }
                string daysLabel = string.Empty; //EN = days, ES1 = dias, ES2 = días
                if(Application.systemLanguage == SystemLanguage.English) {
                    daysLabel = "days";
                }
                if(Application.systemLanguage == SystemLanguage.Portuguese) {
                    daysLabel = "dias";
                }
                if(Application.systemLanguage == SystemLanguage.Spanish) {
                    daysLabel = "días";
                }
                store.subscriptionBought.GetComponent<Text>().text = string.Format("{0}: {1:00} {2}", remainingLabel, SaveManager.save.tempUnlockedDate.Subtract(DateTime.Now).TotalDays, daysLabel);
            }

            store.Enable();

            yield return null;
            store.SetPanelIn();

            yield return null;
            do {
                yield return null;
            } while(store.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));

            store.closeButton.enabled = true;

            yield return null;
            yield return null;
        }

        public void OpenRandomAdvertisementWrapper() {
            StartCoroutine(OpenRandomAdvertisement());
        }
        /// <summary>
        /// The panel is put in its loading view before Enable, so it never opens showing a previous
        /// result.
        /// </summary>
        public IEnumerator OpenRandomAdvertisement() {
            scroll.Disable();
            top.Disable();

            if(!isBackgroundOn) {
                background.PartialFadeIn();
            }
            isBackgroundOn = true;

			randomAdvertisement.loading.SetActive(true);
			randomAdvertisement.complete.SetActive(false);
			randomAdvertisement.loadingFailed.SetActive(false);

            randomAdvertisement.Enable();

            yield return null;
            randomAdvertisement.SetPanelIn();

            yield return null;
            do {
                yield return null;
            } while(randomAdvertisement.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));

            // The close button becomes visible but unclickable until FinishedRandomAdvertisement
            // or FailedRandomAdvertisement unlocks it.
            randomAdvertisement.closeButton.enabled = true;
            randomAdvertisement.closeButton.interactable = false;

            // ShowAds is started on RandomAdsControl.instance, so it belongs to that object:
            // disabling or stopping coroutines on MapMenuUI does not stop it.
            RandomAdsControl.instance.StartCoroutine(RandomAdsControl.instance.ShowAds());

            yield return null;
        }

        public void FinishedRandomAdvertisement() {
            randomAdvertisement.closeButton.interactable = true;

            randomAdvertisement.loading.SetActive(false);
            randomAdvertisement.complete.SetActive(true);
            randomAdvertisement.loadingFailed.SetActive(false);
        }
        public void FailedRandomAdvertisement() {
            randomAdvertisement.closeButton.interactable = true;

            randomAdvertisement.loading.SetActive(false);
            randomAdvertisement.complete.SetActive(false);
            randomAdvertisement.loadingFailed.SetActive(true);
        }

        public void CloseRandomAdvertisementWrapper() {
            StartCoroutine(CloseRandomAdvertisement());
        }
        /// <summary>
        /// Neither the background, scroll nor top is touched here; ReleaseUI restores them.
        /// </summary>
        public IEnumerator CloseRandomAdvertisement() {
            randomAdvertisement.SetPanelOut();
            randomAdvertisement.closeButton.enabled = false;

            yield return null;
            do {
                yield return null;
            } while(randomAdvertisement.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            randomAdvertisement.Disable();

            // shouldShowAds is cleared only after the panel is fully gone.
            RandomAdsControl.instance.shouldShowAds = false;

            yield return null;
        }

        public void OpenComingSoonWrapper() {
            StartCoroutine(OpenComingSoon());
        }
        public IEnumerator OpenComingSoon() {
            scroll.Disable();
            top.Disable();

            background.PartialFadeIn();
            comingSoon.Enable();

            yield return null;
            comingSoon.SetPanelIn();

            yield return null;
            do {
                yield return null;
            } while(comingSoon.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));

            comingSoon.closeButton.enabled = true;

            yield return null;
        }

        public void CloseComingSoonWrapper() {
            StartCoroutine(CloseComingSoon());
        }
        public IEnumerator CloseComingSoon() {
            background.PartialFadeOut();
            comingSoon.SetPanelOut();
            comingSoon.closeButton.enabled = false;

            yield return null;
            do {
                yield return null;
            } while(comingSoon.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            comingSoon.Disable();
            
            scroll.Enable();
            top.Enable();

            yield return null;
        }

        public void OpenCloudSaveWrapper() {
            StartCoroutine(OpenCloudSave());
        }
        /// <summary>
        /// The background fades in unconditionally and is marked on, so ReleaseUI will fade it out.
        /// Nothing is enabled after PanelIn.
        /// </summary>
        public IEnumerator OpenCloudSave() {
            scroll.Disable();
            top.Disable();

            background.PartialFadeIn();
            isBackgroundOn = true;
            cloudSave.Enable();

            yield return null;
            cloudSave.SetPanelIn();

            yield return null;
            do {
                yield return null;
            } while(cloudSave.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));

            yield return null;
        }

        public void CloseCloudSaveWrapper(bool asked=true) {
            StartCoroutine(CloseCloudSave(asked));
        }
        /// <summary>
        /// The asked argument is not used in this method. cloudSaveAsked is set before Save runs, so
        /// the flag reaches disk at once.
        /// </summary>
        public IEnumerator CloseCloudSave(bool asked=true) {
            // Input to the panel is cut before PanelOut starts, so a second press cannot start
            // another close.
            cloudSave.raycaster.enabled = false;

            cloudSave.SetPanelOut();

            yield return null;
            do {
                yield return null;
            } while(cloudSave.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            cloudSave.Disable();
            SaveManager.save.cloudSaveAsked = true;
            SaveManager.Save();

            yield return null;
        }

        public void OpenPlayServicesWrapper() {
            StartCoroutine(OpenPlayServices());
        }
        /// <summary>
        /// This panel is gated by its raycaster instead of a close button. It is turned on only
        /// after PanelIn, and ClosePlayServices turns it off before PanelOut.
        /// </summary>
        public IEnumerator OpenPlayServices() {
            scroll.Disable();
            top.Disable();

            background.PartialFadeIn();
            playServices.Enable();

            yield return null;
            playServices.SetPanelIn();

            yield return null;
            do {
                yield return null;
            } while(playServices.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelIn"));

            playServices.raycaster.enabled = true;

            yield return null;
        }

        public void ClosePlayServicesWrapper() {
            StartCoroutine(ClosePlayServices());
        }
        public IEnumerator ClosePlayServices() {
            background.PartialFadeOut();
            playServices.raycaster.enabled = false;

            playServices.SetPanelOut();

            yield return null;
            do {
                yield return null;
            } while(playServices.panelAnimator.GetCurrentAnimatorStateInfo(0).IsName("PanelOut"));
            // Scroll and top unlock only after the panel is disabled.
            playServices.Disable();

            scroll.Enable();
            top.Enable();

            yield return null;
        }
    }
}
