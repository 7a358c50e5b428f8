using UnityEngine;
using UnityEngine.UI;
using RenreVex.UI.MapMenu;

#if UNITY_ANDROID
using UnityEngine.SocialPlatforms.GameCenter;
#endif

public class MapMenuMasksControl : MonoBehaviour {
	public static MapMenuMasksControl instance;

	public System.Collections.Generic.List<MapMenuMaskUI> maskControl = new System.Collections.Generic.List<MapMenuMaskUI>();

	void Awake() {
		instance = this;
	}

	public void ChangeMaskRight(int index) {
		if(maskControl[index].selected < (MaskManager.instance.masks.Count - 1)) {
			maskControl[index].selected++;
		}

		UpdateMaskUI(index);
	}

	public void ChangeMaskLeft(int index) {
		if(maskControl[index].selected >= 1) {
			maskControl[index].selected--;
		}

		UpdateMaskUI(index);
	}

	public void UpdateMaskUI(int index) {
		if(maskControl[index].selected > 0) {
			maskControl[index].mask.enabled = true;
			maskControl[index].mask.overrideSprite = MaskManager.instance.masks[maskControl[index].selected].mask;
		} else {
			maskControl[index].mask.enabled = false;
		}

		if(maskControl[index].selected == 0) {
			maskControl[index].left.SetActive(false);
		} else {
			maskControl[index].left.SetActive(true);
		}

		if(maskControl[index].selected == (MaskManager.instance.masks.Count - 1)) {
			maskControl[index].right.SetActive(false);
		} else {
			maskControl[index].right.SetActive(true);
		}

		maskControl[index].title.text = MaskManager.instance.masks[maskControl[index].selected].name;

		if(SaveManager.save.masks[maskControl[index].selected].locked) {
			maskControl[index].price.SetActive(true);
			maskControl[index].priceValue.text = string.Format("{0} PP", MaskManager.instance.masks[maskControl[index].selected].price);

			maskControl[index].set.gameObject.SetActive(false);
			maskControl[index].buy.gameObject.SetActive(true);
			maskControl[index].selectedText.gameObject.SetActive(false);
		} else {
			maskControl[index].price.SetActive(false);
			maskControl[index].buy.gameObject.SetActive(false);

			if(SaveManager.save.selectedMask[index] == maskControl[index].selected) {
				maskControl[index].set.gameObject.SetActive(false);
				maskControl[index].selectedText.gameObject.SetActive(true);
			} else {
				maskControl[index].set.gameObject.SetActive(true);
				maskControl[index].selectedText.gameObject.SetActive(false);
			}
		}

		LoadMaskOnUI.instance.UpdateMasks(index);
	}

	public void BuyMask(int index) {
		if(MaskManager.instance.masks[maskControl[index].selected].price <= SaveManager.save.powerPoints) {
			SaveManager.save.powerPoints -= MaskManager.instance.masks[maskControl[index].selected].price;
			SaveManager.save.masks[maskControl[index].selected].locked = false;
			SaveManager.save.selectedMask[index] = maskControl[index].selected;
			SaveManager.Save();

			GeneralManager.UpdateChargeAndPP(-MaskManager.instance.masks[maskControl[index].selected].price);

			for(int i = 0; i < SaveManager.save.selectedMask.Count; i++) {
				instance.UpdateMaskUI(i);
			}

			int masksCount = 0;

			for(int i = 0; i < SaveManager.save.masks.Count; i++) {
				if(!SaveManager.save.masks[i].locked)
					masksCount += 1;
			}

			if(masksCount > 1 && GooglePlayManager.instance.authenticated)
				Social.ReportProgress("ACHIEVEMENT_ID_2_MASKS", 100, success => { });

			if(masksCount > 5 && GooglePlayManager.instance.authenticated)
				Social.ReportProgress("ACHIEVEMENT_ID_6_MASKS", 100, success => { });

			if(masksCount > 10 && GooglePlayManager.instance.authenticated)
				Social.ReportProgress("ACHIEVEMENT_ID_11_MASKS", 100, success => { });

			if(masksCount > 20 && GooglePlayManager.instance.authenticated)
				Social.ReportProgress("ACHIEVEMENT_ID_21_MASKS", 100, success => { });

			if(masksCount > 40 && GooglePlayManager.instance.authenticated)
				Social.ReportProgress("ACHIEVEMENT_ID_41_MASKS", 100, success => { });

			AchievementsManager.CheckAchievements();

		} else {
			MapMenuUI.instance.CloseMaskStoreAndOpenStoreWrapper();
		}

		MusicManager.instance.PlayButton();
	}

	public void SetMask(int index) {
		SaveManager.save.selectedMask[index] = maskControl[index].selected;
		SaveManager.Save();

		for(int i = 0; i < SaveManager.save.selectedMask.Count; i++) {
			instance.UpdateMaskUI(i);
		}

		MusicManager.instance.PlayButton();
	}
}
