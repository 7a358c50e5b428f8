/*
 * Animates a floor tile's colour through a per-renderer MaterialPropertyBlock, with colorVal
 * holding hue, saturation and value. The Set methods choose a mode through the flags in
 * properties. ChangeColor advances the winning mode by the given interval, checking active, ended,
 * fading and endingFading in that order. Fading lasts 0.65 s, then endingFading decays the colour
 * to dark grey and calls DisableColorsChange, which resets the tile to grey 41,41,41 at brightness
 * 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public struct FloorControlProperties
{
	public bool active;
	public bool trapFloor;
	public bool fading;
	public bool endingFading;
	public bool ended;
	public bool ignore;
}

[RequireComponent(typeof(MeshRenderer))]
public class FloorControl : BasicElement
{
	[Header("Speed of the color changes inside HSV wheel per second")]
	public ColorSpeed			speed;
	[Space(10)][Header("Color Change properties")]
	public FloorControlProperties	properties;

	private MeshRenderer		rend;
	private MaterialPropertyBlock	props;
	private Color			color;
	private Vector3			colorVal;

	private bool			reachedS;

	private float			timer;
	private int			maskIndex;

	void			Awake()
	{
		rend = GetComponent<MeshRenderer>();
		props = new MaterialPropertyBlock();
		colorVal = new Vector3(0, .5f, 1);
	}

	public void		SetColorChangeActive()
	{
		if (properties.ignore) {
			return;
		}

		DisableColorsChange();

		properties.active = true;
		properties.fading = false;
		properties.endingFading = false;
	}

	public void		SetColorFadingActive()
	{
		// Fading never overrides a tile that is already active.
		if (properties.active || properties.ignore) {
			return;
		}

		DisableColorsChange();

		properties.fading = true;
		properties.endingFading = false;
	}

	/// <summary>
	/// Only inactive tiles switch to the ended look; the coroutine staggers them by a random delay
	/// of up to 0.5 s.
	/// </summary>
	public void		SetColorEndedActiveWrapper()
	{
		if (!properties.active)
			StartCoroutine(SetColorEndedActive());
	}

	public IEnumerator	SetColorEndedActive()
	{
		yield return new WaitForSeconds(UnityEngine.Random.Range(0f, .5f));

		properties.ended = true;
		colorVal.x = UnityEngine.Random.Range(0f, 1f);
		reachedS = true;
		// Starts at about 41/255; ChangeColorEnded raises value by speed.V until it passes 0.75.
		colorVal.z = 0.1607f;
		speed.S = 0.6f;
	}

	public void		DisableColorsChange()
	{
		properties.active = false;
		properties.fading = false;
		properties.endingFading = false;

		color = new Color32(41, 41, 41, 255);
		colorVal = new Vector3(0, .5f, 1);

		props.SetColor("_Color", color);
		props.SetFloat("_Brightness", 1);
		rend.SetPropertyBlock(props);
	}

	public void		ChangeColor(float interval)
	{
		if (properties.active)
		{
			ChangeColorActive(interval);
			return;
		}

		if (properties.ended)
		{
			ChangeColorEnded(interval);
			return;
		}

		if (properties.fading)
		{
			ChangeColorFading(interval);
			return;
		}

		if (properties.endingFading)
		{
			ChangeColorFadingEnding(interval);
			return;
		}
	}

	private void		ChangeColorActive(float interval)
	{
		// Hue wraps past 1, and saturation bounces between 0.5 and 1 by flipping speed.S: 0.98 +
		// 0.5*0.1 = 1.03 flips it to -0.5, so the next frame goes back under 1. Value is pinned to
		// 1.
		colorVal = new Vector3(speed.H * interval + colorVal.x, colorVal.y + speed.S * interval, 1);

		if (colorVal.x > 1)
		{
			colorVal += Vector3.left;
		}

		if (colorVal.y > 1 || colorVal.y < .5f)
		{
			speed.S = -speed.S;
		}

		color = Color.HSVToRGB(colorVal.x, colorVal.y, colorVal.z);

		props.SetColor("_Color", color);
		// Brightness follows saturation, ranging from about 1 to 2.
		props.SetFloat("_Brightness", colorVal.y * 2);

		// Trap floors alternate the mask index between 0 and 1 every 0.125 s.
		if (properties.trapFloor)
		{
			timer += interval;
			if (timer > .125f)
			{
				timer = 0;
				if (maskIndex == 0)
				{
					maskIndex = 1;
				}
				else
				{
					maskIndex = 0;
				}
				props.SetFloat("_MaskIndex", maskIndex);
			}
		}

		rend.SetPropertyBlock(props);
	}

	private void		ChangeColorFading(float interval)
	{
		// Trap floors skip fading and go straight to the active animation.
		if (properties.trapFloor)
		{
			SetColorChangeActive();
			return;
		}

		colorVal = new Vector3(speed.H * interval + colorVal.x, colorVal.y + speed.S * interval, 1);

		if (colorVal.x > 1)
		{
			colorVal += Vector3.left;
		}

		if (colorVal.y > 1 || colorVal.y < .5f)
		{
			speed.S = -speed.S;
		}

		color = Color.HSVToRGB(colorVal.x, colorVal.y, colorVal.z);

		props.SetColor("_Color", color);
		props.SetFloat("_Brightness", colorVal.y * 2);

		timer += interval;

		// The timer is shared with the trap mask timer and resets here when fading hands over to
		// endingFading.
		if (timer > .65f)
		{
			timer = 0;

			properties.fading = false;
			properties.endingFading = true;
			color = new Color32(41, 41, 41, 255);
		}

		rend.SetPropertyBlock(props);
	}

	private void		ChangeColorFadingEnding(float interval)
	{
		// Forces a positive rate so saturation only decreases.
		if (speed.S < 0)
		{
			speed.S = -speed.S;
		}

		if (colorVal.x > 0)
		{
			colorVal = new Vector3(colorVal.x - speed.H * interval, colorVal.y, colorVal.z);
		}
		if (colorVal.y > 0)
		{
			colorVal = new Vector3(colorVal.x, colorVal.y - speed.S * interval, colorVal.z);
		}
		if (colorVal.z > (41 / 255f))
		{
			colorVal = new Vector3(colorVal.x, colorVal.y, colorVal.z - speed.V * interval);
		}

		// Clamps any overshoot so the exact equality check below can succeed.
		if (colorVal.x < 0)
		{
			colorVal = new Vector3(0, colorVal.y, colorVal.z);
		}
		if (colorVal.y < 0)
		{
			colorVal = new Vector3(colorVal.x, 0, colorVal.z);
		}
		if (colorVal.z < (41 / 255f))
		{
			colorVal = new Vector3(colorVal.x, colorVal.y, 41 / 255f);
		}

		if (colorVal.x == 0 && colorVal.y == 0 && colorVal.z == (41 / 255f))
		{
			properties.endingFading = false;
			DisableColorsChange();
		}
		else
		{
			color = Color.HSVToRGB(colorVal.x, colorVal.y, colorVal.z);

			props.SetColor("_Color", color);
			props.SetFloat("_Brightness", 1);
			rend.SetPropertyBlock(props);
		}
	}

	private void		ChangeColorEnded(float interval)
	{
		colorVal = new Vector3(speed.H * interval + colorVal.x, colorVal.y + speed.S * interval, speed.V * interval + colorVal.z);

		if (colorVal.z > .75f)
		{
			// Zeroing speed.V holds value where it is once it passes 0.75.
			speed.V = 0;
		}

		if (colorVal.x > 1)
		{
			colorVal += Vector3.left;
		}

		if (colorVal.y > .5f)
		{
			reachedS = true;
		}

		// Saturation reversal applies only once it has exceeded 0.5; until then brightness is not
		// updated.
		if (reachedS)
		{
			if (colorVal.y > 1 || colorVal.y < .5f)
			{
				speed.S = -speed.S;
			}
		}

		color = Color.HSVToRGB(colorVal.x, colorVal.y, colorVal.z);

		props.SetColor("_Color", color);
		if (reachedS)
		{
			props.SetFloat("_Brightness", colorVal.y * 2);
		}

		rend.SetPropertyBlock(props);
	}
}
