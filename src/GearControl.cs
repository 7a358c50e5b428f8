/*
 * Turns a player piece a quarter turn around the gear's cell when the piece stands on the cell
 * behind the gear (position minus delta) and faces it. CheckRotation finds such a piece, and
 * Rotate validates it, clears its tile code, parents it to the gear and sets active. Update then
 * calls RotateGear each frame, moving the piece on a unit circle around the gear until 90 degrees
 * are reached. EndOfRotation picks a new facing and grid cell through RepairVariables, which hands
 * the piece back to the map. SwitchTexture and CheckAvailableSpots drive the on/off visuals from
 * the same direction and free-cell rules.
 */
using System;
using UnityEngine;

public class GearControl : BasicElement
{
	public Directions		facing;			// How rotation direction is calculated and how the active spots are defined

	[Header("Set if this gear should turn the player clockwise or counter-clockwise")]
	public bool			clockwise;

	[Header("Speed of the rotation in degrees per second")]
	[Range(.1f, 720)]
	public float			speed;

	[Header("Textures")]
	public GameObject		topOff;
	public GameObject		topOn;

	/// <summary>
	/// True from a successful Rotate until EndOfRotation; Update does nothing while false, and
	/// CheckRotation ignores calls while true.
	/// </summary>
	private bool			active;
	/// <summary>
	/// Degrees turned so far in the current quarter turn; EndOfRotation resets it to 0.
	/// </summary>
	private float			rotation;

	/// <summary>
	/// Grid offset from the trigger cell to the gear, so a piece must stand at position - delta;
	/// GetDeltaByDirection sets it from facing.
	/// </summary>
	public Vector2			delta;
	public GameObject		arrow;

	/// <summary>
	/// The piece's currentPosition when it was captured; adding delta gives the gear's cell, which
	/// is the orbit centre.
	/// </summary>
	private Vector3			originalPosition;
	/// <summary>
	/// Piece carried during a rotation; null when idle, and cleared again in RepairVariables.
	/// </summary>
	private PlayerController	player;

	void			Update()
	{
		if (!active)
		{
			return;
		}

		RotateGear();
	}

	/// <summary>
	/// Maps facing to the trigger offset, e.g. DOWN gives (0,1), so the piece must be at (x, y-1).
	/// It must rerun whenever facing changes, as Rotate and RepairVariables do, because
	/// CheckRotation and CheckPlayerDirection read delta.
	/// </summary>
	public void		GetDeltaByDirection()
	{
		switch (facing)
		{
			case Directions.DOWN:
			{
				delta = new Vector2(0, 1);
				break;
			}
			case Directions.LEFT:
			{
				delta = new Vector2(1, 0);
				break;
			}
			case Directions.UP:
			{
				delta = new Vector2(0, -1);
				break;
			}
			case Directions.RIGHT:
			{
				delta = new Vector2(-1, 0);
				break;
			}
		}
	}

	/// <summary>
	/// Advances the quarter turn by speed * deltaTime degrees per frame, turning positive about Y
	/// when clockwise and negative otherwise.
	/// </summary>
	private void		RotateGear()
	{
		if (clockwise)
		{
			rotation += speed * Time.deltaTime;

			// On the frame that passes 90, the step is trimmed by the overshoot so the total is
			// exactly 90: with speed 200 and deltaTime 0.1, four frames reach 80, then the fifth
			// makes rotation 100 and rotates 20 - 10 = 10 degrees.
			if (rotation > 90)
			{
				transform.Rotate(new Vector3(0, (speed * Time.deltaTime) - (rotation - 90), 0));
				EndOfRotation();
			}
			else
			{
				transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
				if (player != null)
				{
					// The piece orbits at radius 1 around originalPosition + delta, the gear's
					// cell, using the gear's current Y angle, with map y carried in z. The final
					// frame skips this, and RepairVariables reads the position from the transform
					// instead.
					player.currentPosition = new Vector3(Mathf.Sin(transform.localRotation.eulerAngles.y * Mathf.Deg2Rad) + originalPosition.x + delta.x, 0,
						Mathf.Cos(transform.localRotation.eulerAngles.y * Mathf.Deg2Rad) + originalPosition.z + delta.y);
				}
			}
		}
		else
		{
			rotation += speed * Time.deltaTime;

			if (rotation > 90)
			{
				// Same trimming mirrored: the step is negated and the overshoot added back, e.g.
				// -20 + 10 = -10.
				transform.Rotate(new Vector3(0, -(speed * Time.deltaTime) + (rotation - 90), 0));
				EndOfRotation();
			}
			else
			{
				transform.Rotate(new Vector3(0, -(speed * Time.deltaTime), 0));
				if (player != null)
				{
					player.currentPosition = new Vector3(Mathf.Sin(transform.localRotation.eulerAngles.y * Mathf.Deg2Rad) + originalPosition.x + delta.x, 0,
						Mathf.Cos(transform.localRotation.eulerAngles.y * Mathf.Deg2Rad) + originalPosition.z + delta.y);
				}
			}
		}
	}

	/// <summary>
	/// Each case turns facing a quarter turn and places the piece on the new trigger cell facing
	/// the gear, so it can trigger again: clockwise from DOWN, facing becomes LEFT, delta (1,0),
	/// and the piece lands at (x-1, y) facing RIGHT, the cell CheckAvailableSpots tested.
	/// </summary>
	private void		EndOfRotation()
	{
		// Cleared first so Update stops calling RotateGear from the next frame.
		active = false;
		rotation = 0;

		if (clockwise)
		{
			switch (facing)
			{
				case Directions.DOWN:
				{
					RepairVariables(Directions.LEFT, new Vector2(position.x - 1, position.y), Directions.RIGHT);
					break;
				}
				case Directions.LEFT:
				{
					RepairVariables(Directions.UP, new Vector2(position.x, position.y + 1), Directions.DOWN);
					break;
				}
				case Directions.UP:
				{
					RepairVariables(Directions.RIGHT, new Vector2(position.x + 1, position.y), Directions.LEFT);
					break;
				}
				case Directions.RIGHT:
				{
					RepairVariables(Directions.DOWN, new Vector2(position.x, position.y - 1), Directions.UP);
					break;
				}
			}
		}
		else
		{
			switch (facing)
			{
				case Directions.DOWN:
				{
					RepairVariables(Directions.RIGHT, new Vector2(position.x + 1, position.y), Directions.LEFT);
					break;
				}
				case Directions.LEFT:
				{
					RepairVariables(Directions.DOWN, new Vector2(position.x, position.y - 1), Directions.UP);
					break;
				}
				case Directions.UP:
				{
					RepairVariables(Directions.LEFT, new Vector2(position.x - 1, position.y), Directions.RIGHT);
					break;
				}
				case Directions.RIGHT:
				{
					RepairVariables(Directions.UP, new Vector2(position.x, position.y + 1), Directions.DOWN);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Commits the new facing and delta, then returns any carried piece to normal map control.
	/// </summary>
	private void		RepairVariables(Directions _facing, Vector2 _position, Directions _playerFacing)
	{
		facing = _facing;
		GetDeltaByDirection();

		if (player != null)
		{
			// Moves the piece from under the gear back under the map's players holder.
			player.transform.parent = MapManager.instance.map.mapsHolder.transform.Find("players");

			player.ignore = false;
			player.position = _position;
			// Taken from the transform after the last rotation step rather than computed.
			player.currentPosition = player.transform.localPosition;

			player.CheckForThingsUnderneath();

			player.facingDirection = _playerFacing;

			// Marks the piece's new cell as BATTERY, matching Rotate setting the old cell to
			// FLOOR.
			RenreVex.MapRelatedFunctions.MapFunctions.SetCode(player.position, RenreVex.MapRelatedFunctions.Codes.BATTERY);
			// Refreshes the visuals now that facing, delta and the piece's cell and direction all
			// match the new trigger spot.
			SwitchTexture(player, true);

			player.dontSetCode = false;
			// Dropping the reference ends the carry; an EndOfRotation with no piece only changes
			// facing.
			player = null;
		}
	}

	/// <summary>
	/// Starts a quarter turn if the piece faces the gear and both swept cells are free, otherwise
	/// returns with nothing changed. It does not check the piece's cell; CheckRotation does that.
	/// </summary>
	public void		Rotate(PlayerController piece)
	{
		switch (facing)
		{
			case Directions.DOWN:
			{
				if (piece.facingDirection != Directions.UP)
				{
					return;
				}
				break;
			}
			case Directions.LEFT:
			{
				if (piece.facingDirection != Directions.RIGHT)
				{
					return;
				}
				break;
			}
			case Directions.UP:
			{
				if (piece.facingDirection != Directions.DOWN)
				{
					return;
				}
				break;
			}
			case Directions.RIGHT:
			{
				if (piece.facingDirection != Directions.LEFT)
				{
					return;
				}
				break;
			}
		}

		if (!CheckAvailableSpots())
		{
			return;
		}

		// The starting cell is reset to FLOOR because the piece leaves it.
		RenreVex.MapRelatedFunctions.MapFunctions.SetCode(piece.position, RenreVex.MapRelatedFunctions.Codes.FLOOR);

		originalPosition = piece.currentPosition;

		// While ignore is set and the piece is parented to the gear, RotateGear drives its
		// currentPosition.
		piece.ignore = true;
		piece.transform.parent = transform;

		player = piece;

		GetDeltaByDirection();

		// Each accepted rotation counts as one step.
		MapManager.instance.steps++;

		active = true;

		MusicManager.instance.PlayGear();
	}

	/// <summary>
	/// Looks for a player on the trigger cell that is neither falling nor dead; does nothing while
	/// a rotation is under way.
	/// </summary>
	public void		CheckRotation()
	{
		if (active)
		{
			return;
		}

		foreach (PlayerController player in MapManager.instance.map.players)
		{
			if (player.position.x == position.x - delta.x && player.position.y == position.y - delta.y && !player.falling && !player.dead)
			{
				Rotate(player);
			}
		}
	}

	/// <summary>
	/// Calls SwitchTexture with on true for every player; players not on the trigger spot return
	/// early, so with none there the visuals keep their last state.
	/// </summary>
	public void		CheckGearAvailability()
	{
		foreach (PlayerController player in MapManager.instance.map.players)
		{
			SwitchTexture(player, true);
		}
	}

	/// <summary>
	/// Returns null without touching visuals if the piece is not at the trigger spot facing the
	/// gear. A blocked sweep shows the off top, hides the arrow and still returns this. A free
	/// sweep shows the on top and arrow and returns this when on is true, or shows the off state
	/// and returns null when on is false.
	/// </summary>
	public GearControl	SwitchTexture(PlayerController piece, bool on)
	{
		if (!CheckPlayerDirection(piece))
		{
			return null;
		}

		if (!CheckAvailableSpots())
		{
			topOff.SetActive(true);
			topOn.SetActive(false);
			arrow.SetActive(false);
			return this;
		}

		if (on)
		{
			topOff.SetActive(false);
			topOn.SetActive(true);
			arrow.SetActive(true);
			return this;
		}
		else
		{
			topOff.SetActive(true);
			topOn.SetActive(false);
			arrow.SetActive(false);
			return null;
		}
	}

	/// <summary>
	/// Same direction rule as Rotate, plus the piece's cell must equal position - delta, e.g.
	/// facing UP needs a piece at (x, y+1) facing DOWN.
	/// </summary>
	public bool		CheckPlayerDirection(PlayerController piece)
	{
		switch (facing)
		{
			case Directions.DOWN:
			{
				if (piece.facingDirection != Directions.UP)
				{
					return false;
				}
				break;
			}
			case Directions.LEFT:
			{
				if (piece.facingDirection != Directions.RIGHT)
				{
					return false;
				}
				break;
			}
			case Directions.UP:
			{
				if (piece.facingDirection != Directions.DOWN)
				{
					return false;
				}
				break;
			}
			case Directions.RIGHT:
			{
				if (piece.facingDirection != Directions.LEFT)
				{
					return false;
				}
				break;
			}
		}

		if (piece.position != new Vector2(position.x - delta.x, position.y - delta.y))
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// Checks the two cells the piece sweeps through: the destination EndOfRotation uses, and the
	/// corner between start and destination. Each must be NONE, FLOOR or TRAP_FLOOR; any other code
	/// blocks the turn.
	/// </summary>
	public bool		CheckAvailableSpots()
	{
		RenreVex.MapRelatedFunctions.Codes code;

		if (clockwise)
		{
			switch (facing)
			{
				case Directions.DOWN:
				{
					// Clockwise from DOWN the piece starts at (x, y-1) and ends at (x-1, y), so
					// offsets (-1,0) and the corner (-1,-1) are tested.
					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, -1, 0);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}

					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, -1, -1);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}
					break;
				}
				case Directions.LEFT:
				{
					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, 0, 1);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}

					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, -1, 1);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}
					break;
				}
				case Directions.UP:
				{
					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, 1, 0);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}

					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, 1, 1);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}
					break;
				}
				case Directions.RIGHT:
				{
					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, 0, -1);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}

					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, 1, -1);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}
					break;
				}
			}
		}
		else
		{
			switch (facing)
			{
				case Directions.DOWN:
				{
					// Counter-clockwise from DOWN it ends at (x+1, y), so (1,0) and the corner
					// (1,-1) are tested.
					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, 1, 0);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}

					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, 1, -1);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}
					break;
				}
				case Directions.LEFT:
				{
					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, 0, -1);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}

					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, -1, -1);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}
					break;
				}
				case Directions.UP:
				{
					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, -1, 0);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}

					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, -1, 1);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}
					break;
				}
				case Directions.RIGHT:
				{
					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, 0, 1);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}

					code = RenreVex.MapRelatedFunctions.MapFunctions.GetCode(position, 1, 1);
					if (!(code == RenreVex.MapRelatedFunctions.Codes.NONE || code == RenreVex.MapRelatedFunctions.Codes.FLOOR || code == RenreVex.MapRelatedFunctions.Codes.TRAP_FLOOR))
					{
						return false;
					}
					break;
				}
			}
		}

		return true;
	}
}
