/*
 * Every 0.05 seconds, while the game is loaded in, asks each floor of the current map to advance
 * its color by 0.05; StopFloors and StartFloors halt and restart this loop.
 */
using System.Collections;
using UnityEngine;

public class FloorColorManager : MonoBehaviour
{
	public static FloorColorManager instance;

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		StartCoroutine(CustomUpdate());
	}

	private IEnumerator CustomUpdate()
	{
		yield return new WaitForSeconds(0.05f);
		if (GeneralManager.loadedInGame)
		{
			for (int i = MapManager.instance.map.floors.Count - 1; i >= 0; i--)
			{
				MapManager.instance.map.floors[i].ChangeColor(0.05f);
			}
		}
		// Each pass starts a new coroutine instead of looping. StopAllCoroutines ends the chain,
		// and calling StartFloors while a chain is still running adds a second one.
		StartCoroutine(CustomUpdate());
	}

	public static void StopFloors()
	{
		instance.StopAllCoroutines();
	}

	public static void StartFloors()
	{
		instance.StartCoroutine(instance.CustomUpdate());
	}
}
