/*
 * Moves a player or block under the floor from this metro to each other metro in the map's list
 * that shares its control value, then surfaces it there. Each Teletransport overload starts a
 * coroutine that sets ignore and dontSetCode on the piece and slides it at y = -1 toward the
 * target at the piece's speed. It then snaps the piece to the target cell at y = 0 and gives it
 * the target's direction as its movement direction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MetroWayControl : BasicElement
{
	public Directions		direction;
	public Directions		facingDirection;

	[HideInInspector]
	public int			control;
	[HideInInspector]
	public bool			ignore;
	/// <summary>
	/// Set to this in Awake; comparing against it makes the coroutines skip the metro they started
	/// from.
	/// </summary>
	public MetroWayControl		instance;

	private void			Awake()
	{
		instance = this;
	}

	public void			Teletransport(PlayerController player)
	{
		StartCoroutine(TeletransportIE(player));
	}

	public void			Teletransport(BlockController block)
	{
		StartCoroutine(TeletransportEBIE(block));
	}

	private IEnumerator		TeletransportIE(PlayerController player)
	{
		player.ignore = true;
		// The busy position is parked at (-1, -1) for the whole trip.
		player.busyPosition = Vector2.one * -1;
		player.dontSetCode = true;

		for (int i = 0; i < MapManager.instance.map.metros.Count; ++i)
		{
			if (MapManager.instance.map.metros[i].control == control && MapManager.instance.map.metros[i].instance != this)
			{
				player.transform.localPosition = new Vector3(player.transform.localPosition.x, -1, player.transform.localPosition.z);
				player.currentPosition = player.transform.localPosition;

				float cumulativePath = 0;

				do
				{
					// The slide pauses for as long as this metro's ignore is set.
					if (!ignore)
					{
						player.currentPosition = Vector3.MoveTowards(player.currentPosition, new Vector3(MapManager.instance.map.metros[i].position.x, -1, MapManager.instance.map.metros[i].position.y), player.speed * Time.deltaTime);
					}

					// Counts one map step per unit of travel: with speed 5 and deltaTime 0.05,
					// cumulativePath gains 0.25 a frame, exceeds 1 on the fifth frame and keeps
					// 0.25.
					cumulativePath += player.speed * Time.deltaTime;

					if (cumulativePath > 1)
					{
						MapManager.instance.steps++;
						cumulativePath--;
					}

					yield return null;
				} while (Vector3.Distance(player.currentPosition, new Vector3(MapManager.instance.map.metros[i].position.x, -1, MapManager.instance.map.metros[i].position.y)) > .1f);

				player.dontSetCode = true;
				player.position = MapManager.instance.map.metros[i].position;
				player.movementDirection = MapManager.instance.map.metros[i].direction;

				player.transform.localPosition = new Vector3(MapManager.instance.map.metros[i].position.x, 0, MapManager.instance.map.metros[i].position.y);
				player.currentPosition = player.transform.localPosition;
			}
		}

		// Control returns to the piece only after every matching metro has been visited.
		player.ignore = false;
	}

	/// <summary>
	/// Same path as the player version, but without step counting.
	/// </summary>
	private IEnumerator		TeletransportEBIE(BlockController block)
	{
		block.ignore = true;
		block.busyPosition = Vector2.one * -1;
		block.dontSetCode = true;

		for (int i = 0; i < MapManager.instance.map.metros.Count; ++i)
		{
			if (MapManager.instance.map.metros[i].control == control && MapManager.instance.map.metros[i].instance != this)
			{
				block.transform.localPosition = new Vector3(block.transform.localPosition.x, -1, block.transform.localPosition.z);
				block.currentPosition = block.transform.localPosition;
				block.busyPosition = Vector2.one * -1;

				do
				{
					if (!ignore)
					{
						block.currentPosition = Vector3.MoveTowards(block.currentPosition, new Vector3(MapManager.instance.map.metros[i].position.x, -1, MapManager.instance.map.metros[i].position.y), block.speed * Time.deltaTime);
					}

					yield return null;
				} while (Vector3.Distance(block.currentPosition, new Vector3(MapManager.instance.map.metros[i].position.x, -1, MapManager.instance.map.metros[i].position.y)) > .1f);

				block.dontSetCode = true;
				block.position = MapManager.instance.map.metros[i].position;
				block.movementDirection = MapManager.instance.map.metros[i].direction;

				block.transform.localPosition = new Vector3(MapManager.instance.map.metros[i].position.x, 0, MapManager.instance.map.metros[i].position.y);
				block.currentPosition = block.transform.localPosition;
			}
		}

		block.ignore = false;
	}
}
