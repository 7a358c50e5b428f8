/*
 * Holds per-level data edited in the inspector and starts a level by storing its index and data in
 * static fields, then loading the InGame scene. The first FaseControl survives scene loads, and
 * any later copy destroys itself. The three LoadFase overloads differ in whether the life check
 * can be skipped and whether a button is disabled first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MapInfo
{
	public Texture2D texture;

	public int type;

	public bool starter;
}

[Serializable]
public class FaseInfo
{
	public List<MapInfo> maps;

	public int startWatts;

	public GameObject foreground;

	public GameObject background;

	public List<int> unlocks;
}

public class FaseControl : MonoBehaviour
{
	public static FaseControl instance;

	public List<FaseInfo> fases;

	/// <summary>
	/// Set by LoadFase, together with curFase, which holds its index in fases.
	/// </summary>
	public static FaseInfo fase;

	public static int curFase;

	private void Awake()
	{
		if (instance == null)
		{
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			instance = this;
		}
		else if (instance != this)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public static void LoadFase(int faseToLoad)
	{
		// The level loads only when MarkLiveAsDirty returns true.
		if (LivesControl.MarkLiveAsDirty())
		{
			curFase = faseToLoad;
			fase = instance.fases[faseToLoad];
			SceneControl.LoadWrapper("InGame");
		}
	}

	public static void LoadFase(int faseToLoad, bool skip = false)
	{
		if (!skip && !LivesControl.MarkLiveAsDirty())
		{
			return;
		}
		curFase = faseToLoad;
		fase = instance.fases[faseToLoad];
		SceneControl.LoadWrapper("InGame");
	}

	public static void LoadFase(int faseToLoad, bool skip = false, Button button = null)
	{
		if (!skip && !LivesControl.MarkLiveAsDirty())
		{
			return;
		}
		// button is used without a null check, so callers of this overload must pass one despite
		// the default.
		button.enabled = false;
		curFase = faseToLoad;
		fase = instance.fases[faseToLoad];
		SceneControl.LoadWrapper("InGame");
	}
}
