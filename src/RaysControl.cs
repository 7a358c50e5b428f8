/*
 * Turns a set of ray and wall objects on and off at a map position. While the rays are on, KeepOn
 * re-applies the FASER_SIDES code at that position every 0.2 seconds and stops the floor there
 * from changing color, until GoOff clears the on flag.
 */
using System.Collections;
using System.Collections.Generic;
using RenreVex.MapRelatedFunctions;
using UnityEngine;

public class RaysControl : MonoBehaviour
{
	public Vector2 position;
	public Animator anim;
	public GameObject ray1;
	public GameObject ray2;
	public GameObject ray3;
	public GameObject wall1;
	public GameObject wall2;
	public GameObject wall3;
	public bool on;

	/// <summary>
	/// skip turns on the visuals without starting KeepOn or playing the sound.
	/// </summary>
	public void GoOn(bool skip = false)
	{
		ray1.SetActive(true);
		ray2.SetActive(true);
		ray3.SetActive(true);
		wall1.SetActive(true);
		wall2.SetActive(true);
		wall3.SetActive(true);
		anim.SetTrigger("GoOn");
		on = true;
		foreach (FloorControl floorControl in MapManager.instance.map.floors)
		{
			if (floorControl.position == position)
			{
				floorControl.DisableColorsChange();
			}
		}
		if (!skip)
		{
			StartCoroutine(KeepOn());
		}
		if (!skip)
		{
			MusicManager.instance.PlayFaserOn();
		}
	}

	public IEnumerator KeepOn()
	{
		yield return new WaitForSeconds(0.2f);
		if (on)
		{
			MapFunctions.SetCode(position, Codes.FASER_SIDES);
		}
		foreach (FloorControl floorControl in MapManager.instance.map.floors)
		{
			if (floorControl.position == position)
			{
				floorControl.DisableColorsChange();
			}
		}
		// Because the coroutine reschedules itself only while on, GoOff ends the chain within one
		// 0.2-second wait; on that last pass the floor's color change is still disabled once more.
		if (on)
		{
			StartCoroutine(KeepOn());
		}
	}

	public void GoOff()
	{
		anim.SetTrigger("GoOff");
		ray1.SetActive(false);
		ray2.SetActive(false);
		ray3.SetActive(false);
		wall1.SetActive(false);
		wall2.SetActive(false);
		wall3.SetActive(false);
		on = false;
		MusicManager.instance.PlayFaserOff();
	}
}
