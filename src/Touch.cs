/*
 * A plain serializable record of per-pointer tracking state, with a timer that starts at 75.
 */
using System;
using UnityEngine;

[Serializable]
public class Touch
{
	public float timer = 75f;

	public float mouseTimer;

	public Vector2 accumulated;

	public Vector3 oldPosition;

	public bool ignore;
}
