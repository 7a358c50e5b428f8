/*
 * Turns a trap tile into a hole once whatever triggered it steps off. StartFalling records the
 * player or block and activates the tile. Update then advances the timers only while that occupant
 * is off the tile, writes VOID to the map, tells the occupant to recheck its cell, drops the tile,
 * and finally shrinks and destroys it.
 */
using RenreVex.MapRelatedFunctions;
using UnityEngine;

public class FallingFloorControl : MonoBehaviour
{
	[HideInInspector]
	public Vector2 position;

	private bool fall;

	private bool active;

	public float acumCode;

	public float acumFall;

	public float acumShrink;

	public bool activeCode;

	public bool activeFall;

	public bool activeShrink;

	private PlayerController player;

	private BlockController block;

	private float fallSpeed;

	public float speed;

	public FloorControl floorControl;

	private void Awake()
	{
		acumCode = 0f;
		acumFall = 0f;
		acumShrink = 0f;
	}

	private void Update()
	{
		if (MapManager.instance.paused)
		{
			return;
		}
		if (fall)
		{
			Fall();
		}
		if (!active)
		{
			return;
		}
		// The countdown pauses while the recorded occupant still stands on this tile, so it starts
		// only once they step off.
		if (player && player.position == position)
		{
			return;
		}
		if (block && block.position == position)
		{
			return;
		}
		acumCode += Time.deltaTime;
		acumFall += Time.deltaTime;
		acumShrink += Time.deltaTime;
		// With speed 12 the tile turns VOID and starts dropping after 0.5 s, and starts shrinking
		// after 1 s.
		if (acumCode > speed / 24f && !activeCode)
		{
			activeCode = true;
			MapFunctions.SetCode(position, Codes.VOID);
			if (player)
			{
				player.CheckForThingsUnderneath();
			}
			if (block)
			{
				block.CheckForThingsUnderneath();
			}
		}
		if (acumFall > speed / 24f && !activeFall)
		{
			activeFall = true;
			fall = true;
		}
		if (acumShrink > speed / 12f && !activeShrink)
		{
			// Shrinks 5% each frame; below 0.1 scale the element is removed and destroyed.
			base.transform.localScale = Vector3.one * base.transform.localScale.x * 0.95f;
			if (base.transform.localScale.x < 0.1f)
			{
				activeShrink = true;
				MapFunctions.RemoveAndDestroyElement(this, base.transform.parent.gameObject);
			}
		}
	}

	private void Fall()
	{
		// Accelerates by speed per second squared along the local back axis; Update calls Fall
		// before the active checks, so the drop continues even if the occupant returns.
		fallSpeed += speed * Time.deltaTime;
		base.transform.Translate(Vector3.back * (fallSpeed * Time.deltaTime));
	}

	public void StartFalling(PlayerController _player = null, BlockController _block = null)
	{
		// Each call replaces both occupants, so only the latest caller is watched.
		player = _player;
		block = _block;
		if (!active)
		{
			active = true;
		}
	}
}
