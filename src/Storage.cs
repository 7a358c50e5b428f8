/*
 * Serializable ScriptableObject holding settings, progress counters, tutorial flags and purchase
 * state as plain fields with defaults; it has no methods of its own.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class Storage : ScriptableObject
{
	public int languageControl = 0;

	public int soundControl = 1;
	public int musicControl = 0;

	public bool touchscreen = false;

	public int vibrationControl = 1;

	public List<Vector2> mapStars = new List<Vector2>();

	public bool testMaps;

	public int starCount = 0;
	public int accCount = 0;
	public int stageCount = 0;

	public List<int> mapList = new List<int>();

	public int accessories = 0;
	public List<int> shuffleQueue = new List<int>();
	/// <summary>
	/// Starts at -1, one below the first index of shuffleQueue, which starts empty.
	/// </summary>
	public int shuffleIndex = -1;

	public bool tutorial = true;
	public bool tutorial2 = true;
	public bool tutorial3 = true;
	public bool tutorial4 = true;

	public bool gameRated = false;

	public int	purchasedNoAds = 0;
	public int	purchasedHalfForce = 0;

	public int	purchasedNoAdsT1 = 0;
	public int	purchasedHalfForceT1 = 0;

	public int boxType = 1;
}
