/*
 * A terminal at a map position that a player must reach while facing its direction and having a
 * matching type. CheckIfWon either connects the player, after which Update pulls the player inward
 * each frame and MapManager is told of the win, or rejects the player with a red light. The
 * connected field drives the lights: 0 alternates green and red, 1 holds green and 2 holds red.
 */
using System.Collections;
using UnityEngine;
using RenreVex.MapRelatedFunctions;

public class TerminalControl : BasicElement
{
	[HideInInspector]
	public Directions direction;

	[HideInInspector]
	public int type;

	/// <summary>
	/// 0 means idle, 1 accepted and 2 rejected, as set by CheckIfWon.
	/// </summary>
	[HideInInspector]
	public int connected;

	public TerminalLightControl red;

	public TerminalLightControl green;

	public PlayerController _player;

	/// <summary>
	/// The player's position captured on connection; Update moves the player toward a point 0.1
	/// units beyond it along the facing direction.
	/// </summary>
	public Vector3 playerPosition;

	private void Awake()
	{
		connected = 0;
		StartCoroutine(BlinkIE());
	}

	private void Update()
	{
		if (connected == 1)
		{
			switch (_player.facingDirection)
			{
			case Directions.UP:
				// The step per frame is speed times deltaTime divided by 100; for example, speed 5
				// at 60 frames per second moves about 0.00083 units per frame.
				_player.transform.localPosition = Vector3.MoveTowards(_player.transform.localPosition, new Vector3(playerPosition.x, playerPosition.y, playerPosition.z + 0.1f), _player.speed * Time.deltaTime / 100f);
				break;
			case Directions.DOWN:
				_player.transform.localPosition = Vector3.MoveTowards(_player.transform.localPosition, new Vector3(playerPosition.x, playerPosition.y, playerPosition.z - 0.1f), _player.speed * Time.deltaTime / 100f);
				break;
			case Directions.RIGHT:
				_player.transform.localPosition = Vector3.MoveTowards(_player.transform.localPosition, new Vector3(playerPosition.x + 0.1f, playerPosition.y, playerPosition.z), _player.speed * Time.deltaTime / 100f);
				break;
			case Directions.LEFT:
				_player.transform.localPosition = Vector3.MoveTowards(_player.transform.localPosition, new Vector3(playerPosition.x - 0.1f, playerPosition.y, playerPosition.z), _player.speed * Time.deltaTime / 100f);
				break;
			}
		}
	}

	public void CheckIfWon(PlayerController player)
	{
		// Both position and facing must match; otherwise the call does nothing.
		if (position == player.position && direction == player.facingDirection)
		{
			if (type == player.type)
			{
				connected = 1;
				player.ignore = true;
				player.inTerminal = true;
				_player = player;
				playerPosition = player.transform.localPosition;
				BlinkGreen();
				// The terminal count is raised before WinGame is called.
				MapManager.instance.terminals++;
				MusicManager.instance.PlayTerminalOn();
				MapManager.instance.WinGame();
			}
			else
			{
				MusicManager.instance.PlayColision();
				player.terminal = this;
				// State 2 makes any later BlinkIE pass hold the red light.
				connected = 2;
				BlinkRed();
			}
		}
	}

	/// <summary>
	/// Shifts the player 0.1 units along its facing direction in a single step, then ends after one
	/// frame.
	/// </summary>
	public IEnumerator InTerminal(PlayerController player)
	{
		switch (player.facingDirection)
		{
		case Directions.UP:
			player.transform.localPosition = new Vector3(player.transform.localPosition.x, player.transform.localPosition.y, player.transform.localPosition.z + 0.1f);
			break;
		case Directions.DOWN:
			player.transform.localPosition = new Vector3(player.transform.localPosition.x, player.transform.localPosition.y, player.transform.localPosition.z - 0.1f);
			break;
		case Directions.RIGHT:
			player.transform.localPosition = new Vector3(player.transform.localPosition.x + 0.1f, player.transform.localPosition.y, player.transform.localPosition.z);
			break;
		case Directions.LEFT:
			player.transform.localPosition = new Vector3(player.transform.localPosition.x - 0.1f, player.transform.localPosition.y, player.transform.localPosition.z);
			break;
		}
		yield return null;
	}

	public void Blink()
	{
		StartCoroutine(BlinkIE());
	}

	/// <summary>
	/// While idle, each cycle waits 0.75 s, shows green, waits again and shows red. connected is
	/// checked after every wait so that a connection made mid-cycle settles on the right color.
	/// </summary>
	public IEnumerator BlinkIE(int count = 0)
	{
		if (connected == 0)
		{
			yield return new WaitForSeconds(0.75f);
			BlinkGreen();
			if (connected == 0)
			{
				yield return new WaitForSeconds(0.75f);
				if (connected == 0)
				{
					BlinkRed();
					count++;
					// Starts a new coroutine for the next cycle instead of looping.
					StartCoroutine(BlinkIE(count));
				}
				else if (connected == 1)
				{
					BlinkGreen();
				}
				else if (connected == 2)
				{
					BlinkRed();
				}
			}
			else if (connected == 1)
			{
				BlinkGreen();
			}
			else if (connected == 2)
			{
				BlinkRed();
			}
			yield break;
		}
		// Reached when the terminal is already connected: shows the color for the current state
		// once.
		if (connected == 1)
		{
			BlinkGreen();
		}
		else if (connected == 2)
		{
			BlinkRed();
		}
		yield return null;
	}

	private void BlinkRed()
	{
		red.GoOn();
		green.GoOff();
	}

	private void BlinkGreen()
	{
		red.GoOff();
		green.GoOn();
	}
}
