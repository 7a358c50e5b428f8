/*
 * Evaluates 29 numbered achievement conditions against the shared save data, records which ones
 * are met, and paints each achievement row and an unclaimed-count badge to match.
 * CheckAchievements finds each condition method by name through reflection, so method
 * Achievement_N, UI row N-1 and save entry N-1 must stay aligned. Claim marks an entry claimed,
 * reruns CheckAchievements to refresh the rows, then adds that entry's power-point reward and
 * saves. Awake must have run before either static method is called, since both reach the UI
 * through the static instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// References to one achievement row's widgets: the claim button, the claimed marker and the two
/// labels that are recolored by state.
/// </summary>
[Serializable]
public class UIAchievements
{
	public GameObject button;

	public GameObject claimed;

	public Text description;

	public Text title;
}

public class AchievementsManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, where the last instance to wake replaces any earlier one; the static methods
	/// read it without a null check.
	/// </summary>
	public static AchievementsManager instance;

	public Text achievementNumber;

	/// <summary>
	/// Entry i-1 is the row for Achievement_i, so the list needs at least 29 entries or
	/// CheckAchievements throws while indexing.
	/// </summary>
	public List<UIAchievements> achievements = new List<UIAchievements>();

	private void Awake()
	{
		instance = this;
	}

	public static void CheckAchievements()
	{
		int unclaimedCount = 0;
		// Runs from 1 to 29 inclusive. Adding a condition needs a public static method named
		// Achievement_30 plus matching save and UI entries; raising this bound without the method
		// makes GetMethod return null, and the Invoke then throws.
		for (int i = 1; i <= 29; i++)
		{
			// The methods are static, so the instance passed as the Invoke target is ignored; the
			// boxed bool result is unboxed by the cast.
			if ((bool)instance.GetType().GetMethod(string.Format("Achievement_{0}", i)).Invoke(instance, null))
			{
				// This method sets released but never clears it, so the flag stays set here even
				// if the condition later stops holding.
				SaveManager.save.achievements[i - 1].released = true;
				// Met but not yet claimed: the claim button is shown, the texts stay grey, and the
				// row counts toward the badge.
				if (!SaveManager.save.achievements[i - 1].claimed)
				{
					unclaimedCount++;
					instance.achievements[i - 1].button.SetActive(true);
					instance.achievements[i - 1].claimed.SetActive(false);
					instance.achievements[i - 1].title.color = new Color32(200, 200, 200, byte.MaxValue);
					instance.achievements[i - 1].description.color = new Color32(200, 200, 200, byte.MaxValue);
				}
				else
				{
					// Met and claimed: the button is hidden, the claimed marker is shown and both
					// texts turn gold (255, 200, 0).
					instance.achievements[i - 1].button.SetActive(false);
					instance.achievements[i - 1].claimed.SetActive(true);
					instance.achievements[i - 1].title.color = new Color32(byte.MaxValue, 200, 0, byte.MaxValue);
					instance.achievements[i - 1].description.color = new Color32(byte.MaxValue, 200, 0, byte.MaxValue);
				}
			}
			else
			{
				// Not met: the button and the marker are both hidden and the texts are grey.
				instance.achievements[i - 1].button.SetActive(false);
				instance.achievements[i - 1].claimed.SetActive(false);
				instance.achievements[i - 1].title.color = new Color32(200, 200, 200, byte.MaxValue);
				instance.achievements[i - 1].description.color = new Color32(200, 200, 200, byte.MaxValue);
			}
		}
		// The badge is the parent object of the count text, and it is hidden entirely when nothing
		// awaits claiming; for example, three met-but-unclaimed rows show "3".
		if (unclaimedCount > 0)
		{
			instance.achievementNumber.transform.parent.gameObject.SetActive(true);
			instance.achievementNumber.text = unclaimedCount.ToString();
		}
		else
		{
			instance.achievementNumber.transform.parent.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Each Achievement_N reports whether its condition holds in the current save. They must stay
	/// public and static because CheckAchievements looks them up by name.
	/// </summary>
	public static bool Achievement_1()
	{
		if (SaveManager.save.unlockedLives)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Achievements 2 through 9 are inclusive watt thresholds, so exactly 100 watts already
	/// satisfies this one.
	/// </summary>
	public static bool Achievement_2()
	{
		if (SaveManager.save.watts >= 100)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_3()
	{
		if (SaveManager.save.watts >= 500)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_4()
	{
		if (SaveManager.save.watts >= 1000)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_5()
	{
		if (SaveManager.save.watts >= 5000)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_6()
	{
		if (SaveManager.save.watts >= 10000)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_7()
	{
		if (SaveManager.save.watts >= 25000)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_8()
	{
		if (SaveManager.save.watts >= 50000)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_9()
	{
		if (SaveManager.save.watts >= 100000)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Achievements 10 to 21 test whether one particular entry of save.fases is unlocked.
	/// </summary>
	public static bool Achievement_10()
	{
		if (!SaveManager.save.fases[5].locked)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_11()
	{
		if (!SaveManager.save.fases[10].locked)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_12()
	{
		if (!SaveManager.save.fases[25].locked)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_13()
	{
		// Passes when either entry 50 or entry 51 is unlocked.
		if (!SaveManager.save.fases[50].locked || !SaveManager.save.fases[51].locked)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_14()
	{
		if (!SaveManager.save.fases[75].locked)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_15()
	{
		if (!SaveManager.save.fases[100].locked)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_16()
	{
		if (!SaveManager.save.fases[125].locked)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_17()
	{
		if (!SaveManager.save.fases[150].locked)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_18()
	{
		if (!SaveManager.save.fases[175].locked)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_19()
	{
		if (!SaveManager.save.fases[200].locked)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_20()
	{
		if (!SaveManager.save.fases[225].locked)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_21()
	{
		if (!SaveManager.save.fases[250].locked)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Achievements 22 to 26 count unlocked masks and compare strictly, so this one needs at least
	/// 2 unlocked masks, not 1.
	/// </summary>
	public static bool Achievement_22()
	{
		int unlockedMasks = 0;
		for (int i = 0; i < SaveManager.save.masks.Count; i++)
		{
			if (!SaveManager.save.masks[i].locked)
			{
				unlockedMasks++;
			}
		}
		if (unlockedMasks > 1)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_23()
	{
		int unlockedMasks = 0;
		for (int i = 0; i < SaveManager.save.masks.Count; i++)
		{
			if (!SaveManager.save.masks[i].locked)
			{
				unlockedMasks++;
			}
		}
		if (unlockedMasks > 5)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_24()
	{
		int unlockedMasks = 0;
		for (int i = 0; i < SaveManager.save.masks.Count; i++)
		{
			if (!SaveManager.save.masks[i].locked)
			{
				unlockedMasks++;
			}
		}
		if (unlockedMasks > 10)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_25()
	{
		int unlockedMasks = 0;
		for (int i = 0; i < SaveManager.save.masks.Count; i++)
		{
			if (!SaveManager.save.masks[i].locked)
			{
				unlockedMasks++;
			}
		}
		if (unlockedMasks > 20)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_26()
	{
		int unlockedMasks = 0;
		for (int i = 0; i < SaveManager.save.masks.Count; i++)
		{
			if (!SaveManager.save.masks[i].locked)
			{
				unlockedMasks++;
			}
		}
		if (unlockedMasks > 40)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_27()
	{
		if (SaveManager.save.energyBlockAchievement)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_28()
	{
		if (!SaveManager.save.fases[49].locked)
		{
			return true;
		}
		return false;
	}

	public static bool Achievement_29()
	{
		if (!SaveManager.save.fases[50].locked)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// index is 1-based to match Achievement_N, and it selects both the save entry and the reward.
	/// </summary>
	public static void Claim(int index)
	{
		SaveManager.save.achievements[index - 1].claimed = true;
		// Refreshing here, before the reward is applied, hides the claim button and updates the
		// badge at once.
		CheckAchievements();
		// Each branch tests a distinct value, so at most one assignment applies; for example,
		// index 9 gives 10 power points.
		int reward = 0;
		if (index == 1)
		{
			reward = 25;
		}
		if (index == 2)
		{
			reward = 1;
		}
		if (index == 3)
		{
			reward = 1;
		}
		if (index == 4)
		{
			reward = 2;
		}
		if (index == 5)
		{
			reward = 3;
		}
		if (index == 6)
		{
			reward = 4;
		}
		if (index == 7)
		{
			reward = 5;
		}
		if (index == 8)
		{
			reward = 8;
		}
		if (index == 9)
		{
			reward = 10;
		}
		if (index == 10)
		{
			reward = 1;
		}
		if (index == 11)
		{
			reward = 1;
		}
		if (index == 12)
		{
			reward = 2;
		}
		if (index == 13)
		{
			reward = 3;
		}
		if (index == 14)
		{
			reward = 5;
		}
		if (index == 15)
		{
			reward = 5;
		}
		if (index == 16)
		{
			reward = 6;
		}
		if (index == 17)
		{
			reward = 7;
		}
		if (index == 18)
		{
			reward = 8;
		}
		if (index == 19)
		{
			reward = 8;
		}
		if (index == 20)
		{
			reward = 9;
		}
		if (index == 21)
		{
			reward = 10;
		}
		if (index == 22)
		{
			reward = 3;
		}
		if (index == 23)
		{
			reward = 5;
		}
		if (index == 24)
		{
			reward = 5;
		}
		if (index == 25)
		{
			reward = 10;
		}
		if (index == 26)
		{
			reward = 10;
		}
		if (index == 27)
		{
			reward = 10;
		}
		if (index == 28)
		{
			reward = 5;
		}
		if (index == 29)
		{
			reward = 5;
		}
		MusicManager.instance.PlayAchievement();
		// The reward is added to the save before it is written, and the same amount is then passed
		// to GeneralManager.
		SaveManager.save.powerPoints += reward;
		SaveManager.Save();
		GeneralManager.UpdateChargeAndPP(reward);
	}
}
