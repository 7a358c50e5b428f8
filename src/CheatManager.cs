using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class CheatManager : MonoBehaviour
{
	public static CheatManager instance;

	private bool cheatsOnline;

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
		DateTime time = DateTime.Now.AddSeconds(20.0);
		do
		{
			if (DateTime.Compare(DateTime.Now, time) > 0)
			{
				cancelCheats = true;
			}
			yield return null;
		}
		while (!cheatsOnline && !cancelCheats);
		if (cancelCheats || !cheatsOnline)
		{
			MainMenuUI.instance.settings.textCodeAccepted.text = UILanguage.ID131();
			MainMenuUI.instance.settings.buttonSubmit.interactable = true;
		}
		yield return null;
	}

	public IEnumerator CheckCheat()
	{
		string url = "https://files.example/codes.txt";
		using (WWW www = new WWW(url))
		{
			yield return www;
			string ads = www.text;
			using (StringReader reader = new StringReader(ads))
			{
				string line = string.Empty;
				while (line != null)
				{
					if (!(line.ToLower() == MainMenuUI.instance.settings.textCode.text.ToLower()) || !(line != string.Empty))
					{
						line = reader.ReadLine();
						continue;
					}
					cheatsOnline = true;
					bool flag = false;
					if (SaveManager.save.usedCodes.Count > 0)
					{
						for (int i = 0; i < SaveManager.save.usedCodes.Count; i++)
						{
							if (line.ToLower() == SaveManager.save.usedCodes[i].ToLower())
							{
								flag = true;
							}
						}
					}
					if (!flag)
					{
						SaveManager.save.usedCodes.Add(line.ToLower());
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
							for (int j = 1; j <= 25; j++)
							{
								SaveManager.save.fases[j].locked = false;
							}
						}
						if (line == "unlock until 50")
						{
							for (int k = 1; k <= 50; k++)
							{
								SaveManager.save.fases[k].locked = false;
							}
						}
						if (line == "unlock until 75")
						{
							for (int l = 1; l <= 75; l++)
							{
								SaveManager.save.fases[l].locked = false;
							}
						}
						if (line == "unlock until 100")
						{
							for (int m = 1; m <= 100; m++)
							{
								SaveManager.save.fases[m].locked = false;
							}
						}
						if (line == "unlock until 125")
						{
							for (int n = 1; n <= 125; n++)
							{
								SaveManager.save.fases[n].locked = false;
							}
						}
						if (line == "unlock until 150")
						{
							for (int num = 1; num <= 150; num++)
							{
								SaveManager.save.fases[num].locked = false;
							}
						}
						if (line == "unlock until 175")
						{
							for (int num2 = 1; num2 <= 175; num2++)
							{
								SaveManager.save.fases[num2].locked = false;
							}
						}
						if (line == "unlock until 200")
						{
							for (int num3 = 1; num3 <= 200; num3++)
							{
								SaveManager.save.fases[num3].locked = false;
							}
						}
						if (line == "unlock until 225")
						{
							for (int num4 = 1; num4 <= 225; num4++)
							{
								SaveManager.save.fases[num4].locked = false;
							}
						}
						if (line == "unlock until 250")
						{
							for (int num5 = 1; num5 <= 250; num5++)
							{
								SaveManager.save.fases[num5].locked = false;
							}
						}
						SaveManager.Save();
						MainMenuUI.instance.settings.textCodeAccepted.text = line + UILanguage.ID132();
						MainMenuUI.instance.settings.buttonSubmit.interactable = true;
					}
					else
					{
						line = reader.ReadLine();
						MainMenuUI.instance.settings.textCodeAccepted.text = UILanguage.ID133();
						MainMenuUI.instance.settings.buttonSubmit.interactable = true;
					}
				}
			}
		}
	}
}
