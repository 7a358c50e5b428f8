/*
 * Redeems a code typed in the settings screen: it downloads a list of valid codes and applies the
 * reward named on the line that follows a match. CheckCheatWrapper disables the submit button and
 * starts ShowCheats, which launches CheckCheat and waits up to 20 seconds for it to set
 * cheatsOnline. On timeout or no match, ShowCheats shows a failure text and re-enables the button.
 * CheckCheat records each redeemed code in the save, and a repeat shows a different message
 * without a reward.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class CheatManager : MonoBehaviour
{
	public static CheatManager instance;

	/// <summary>
	/// Set by CheckCheat when the typed code matches a line, and polled by ShowCheats.
	/// </summary>
	private bool cheatsOnline;

	/// <summary>
	/// Set by ShowCheats when its deadline passes, which ends the polling loop.
	/// </summary>
	private bool cancelCheats;

	private void Awake()
	{
		instance = this;
	}

	public void CheckCheatWrapper()
	{
		MainMenuUI.instance.settings.buttonSubmit.interactable = false;
		StartCoroutine(instance.ShowCheats());
	}

	public IEnumerator ShowCheats()
	{
		cheatsOnline = false;
		cancelCheats = false;
		MainMenuUI.instance.settings.textCodeAccepted.text = UILanguage.ID130();
		StartCoroutine(CheckCheat());
		// A wall-clock deadline checked once per frame; the download itself keeps running after it
		// passes.
		DateTime deadline = DateTime.Now.AddSeconds(20.0);
		do
		{
			if (DateTime.Compare(DateTime.Now, deadline) > 0)
			{
				cancelCheats = true;
			}
			yield return null;
		}
		while (!cheatsOnline && !cancelCheats);
		// The failure text is set only here; on a match, CheckCheat writes the result text itself.
		if (cancelCheats || !cheatsOnline)
		{
			MainMenuUI.instance.settings.textCodeAccepted.text = UILanguage.ID131();
			MainMenuUI.instance.settings.buttonSubmit.interactable = true;
		}
		yield return null;
	}

	public IEnumerator CheckCheat()
	{
		// The list is read line by line: a line equal to the typed code, ignoring case, is
		// followed by the line naming its reward.
		string url = "https://files.example/codes.txt";
		using (WWW www = new WWW(url))
		{
			yield return www;
			using (StringReader reader = new StringReader(www.text))
			{
				// Starting from the empty string lets the loop run before the first ReadLine, and
				// the empty line is never treated as a match because of the second test below.
				string line = string.Empty;
				while (line != null)
				{
					if (!(line.ToLower() == MainMenuUI.instance.settings.textCode.text.ToLower()) || !(line != string.Empty))
					{
						line = reader.ReadLine();
						continue;
					}
					cheatsOnline = true;
					bool alreadyUsed = false;
					// Used codes are stored lowercased, and the comparison lowercases both sides.
					if (SaveManager.save.usedCodes.Count > 0)
					{
						for (int i = 0; i < SaveManager.save.usedCodes.Count; i++)
						{
							if (line.ToLower() == SaveManager.save.usedCodes[i].ToLower())
							{
								alreadyUsed = true;
							}
						}
					}
					if (!alreadyUsed)
					{
						SaveManager.save.usedCodes.Add(line.ToLower());
						// Moves on to the reward line, which is compared case-sensitively against
						// the known reward names; an unrecognized reward still marks the code used
						// and saves.
						line = reader.ReadLine();
						if (line == "give 50 PP")
						{
							SaveManager.save.powerPoints += 50;
						}
						if (line == "give 150 PP")
						{
							SaveManager.save.powerPoints += 150;
						}
						if (line == "give unlocked game")
						{
							SaveManager.save.unlockedLives = true;
						}
						if (line == "give temp unlocked game")
						{
							SaveManager.save.powerPoints += 20;
							SaveManager.save.tempUnlockedLives = true;
							SaveManager.save.tempUnlockedDate = DateTime.Now.AddDays(30.0);
						}
						if (line == "unlock until 25")
						{
							// Each unlock loop starts at entry 1 and leaves entry 0 as it is;
							// save.fases must hold more entries than the bound.
							for (int i = 1; i <= 25; i++)
							{
								SaveManager.save.fases[i].locked = false;
							}
						}
						if (line == "unlock until 50")
						{
							for (int i = 1; i <= 50; i++)
							{
								SaveManager.save.fases[i].locked = false;
							}
						}
						if (line == "unlock until 75")
						{
							for (int i = 1; i <= 75; i++)
							{
								SaveManager.save.fases[i].locked = false;
							}
						}
						if (line == "unlock until 100")
						{
							for (int i = 1; i <= 100; i++)
							{
								SaveManager.save.fases[i].locked = false;
							}
						}
						if (line == "unlock until 125")
						{
							for (int i = 1; i <= 125; i++)
							{
								SaveManager.save.fases[i].locked = false;
							}
						}
						if (line == "unlock until 150")
						{
							for (int i = 1; i <= 150; i++)
							{
								SaveManager.save.fases[i].locked = false;
							}
						}
						if (line == "unlock until 175")
						{
							for (int i = 1; i <= 175; i++)
							{
								SaveManager.save.fases[i].locked = false;
							}
						}
						if (line == "unlock until 200")
						{
							for (int i = 1; i <= 200; i++)
							{
								SaveManager.save.fases[i].locked = false;
							}
						}
						if (line == "unlock until 225")
						{
							for (int i = 1; i <= 225; i++)
							{
								SaveManager.save.fases[i].locked = false;
							}
						}
						if (line == "unlock until 250")
						{
							for (int i = 1; i <= 250; i++)
							{
								SaveManager.save.fases[i].locked = false;
							}
						}
						SaveManager.Save();
						// The reward line itself is shown in front of the accepted message.
						MainMenuUI.instance.settings.textCodeAccepted.text = line + UILanguage.ID132();
						MainMenuUI.instance.settings.buttonSubmit.interactable = true;
					}
					else
					{
						// A repeated code skips its reward line and shows the already-used text.
						line = reader.ReadLine();
						MainMenuUI.instance.settings.textCodeAccepted.text = UILanguage.ID133();
						MainMenuUI.instance.settings.buttonSubmit.interactable = true;
					}
				}
			}
		}
	}
}
