/*
 * Moves a pushable block across the level's tile grid one cell per step. Each unpaused frame,
 * Update destroys blocks that have dropped below y -5 and turns a pending push request into a
 * movement direction when the next cell can be entered, then advances the slide.
 * CheckForPossibleMoves starts a step, or resolves what blocks it, and CheckForPossibleMovesMoving
 * finishes the slide and applies the arrival cell's effects. The block writes its presence into
 * the shared map codes and claims its destination in busyPosition, so other movers treat that cell
 * as taken.
 */
using System;
using System.Collections.Generic;
using RenreVex.MapRelatedFunctions;
using UnityEngine;

public class BlockController : MonoBehaviour
{
	/// <summary>
	/// Slide speed in local units per second for Vector3.MoveTowards; at 5 and 60 fps each frame
	/// moves about 0.083, so a one-cell step takes 12 frames.
	/// </summary>
	public float speed = 5f;

	public float targetSpeed = 5f;

	/// <summary>
	/// Grows by 10 each second while falling, so the drop accelerates.
	/// </summary>
	private float fallingSpeed;

	/// <summary>
	/// True from the start of a step until the frame the block lands exactly on the next cell; Move
	/// uses it to choose which step method runs.
	/// </summary>
	private bool moving;

	/// <summary>
	/// While set, Move only lets the block drop and ignores every direction.
	/// </summary>
	public bool falling;

	public bool ignore;

	public bool inTerminal;

	/// <summary>
	/// While true, the map code under the block belongs to the tile it stands on (trap floor,
	/// duct), so the block neither writes ENERGY_BLOCK there nor FLOOR when it leaves.
	/// </summary>
	public bool dontSetCode;

	/// <summary>
	/// Grid cell the block occupies; x maps to local x and y to local z, and it changes only when a
	/// step completes.
	/// </summary>
	public Vector2 position;

	/// <summary>
	/// Cell this block has claimed as its destination, which other players and blocks treat as
	/// occupied; (-1,-1) means no claim.
	/// </summary>
	public Vector2 busyPosition;

	/// <summary>
	/// Local position at the start of the current step; the step target is this plus the direction
	/// on x and z.
	/// </summary>
	public Vector3 oldPosition;

	public Vector3 currentPosition;

	[HideInInspector]
	public float cumulativeTime;

	public bool running;

	/// <summary>
	/// Pending push request, set for example by StartEnergyBlock when another block runs into this
	/// one; it is consumed and cleared to NONE on the next Update.
	/// </summary>
	public Directions tryDirection;

	public Directions movementDirection;

	/// <summary>
	/// Direction saved before movementDirection changes; metros match it against their facing,
	/// yellow ducts against their entry, and bounces reverse it.
	/// </summary>
	public Directions oldDirection;

	public Directions facingDirection;

	private void Update()
	{
		// Nothing runs while paused or after the level is lost; running the push check before Move
		// lets a push accepted this frame start moving in the same frame.
		if (!MapManager.instance.paused)
		{
			if (!MapManager.instance.loose)
			{
				CheckIfToKill();
				CheckPushRequest();
				Move();
			}
		}
	}

	private void CheckPushRequest()
	{
		switch (tryDirection)
		{
		case Directions.UP:
			CheckForFreeCode(new Vector2(0f, 1f));
			break;
		case Directions.RIGHT:
			CheckForFreeCode(new Vector2(1f, 0f));
			break;
		case Directions.DOWN:
			CheckForFreeCode(new Vector2(0f, -1f));
			break;
		case Directions.LEFT:
			CheckForFreeCode(new Vector2(-1f, 0f));
			break;
		}
	}

	private System.Collections.IEnumerator ResetCodes(int x, int y)
	{
		yield return new WaitForSeconds(0.5f);
		MapFunctions.SetCode(x, y, Codes.FLOOR);
	}

	private void CheckForFreeCode(Vector2 direction)
	{
		Codes code = MapFunctions.GetCode(position, direction);
		// Only these codes can be entered; any other code cancels the push instead of queuing it.
		if (code == Codes.VOID || code == Codes.FLOOR || code == Codes.TRAP_FLOOR || code == Codes.PORTAL_DOWN || code == Codes.PORTAL_UP || code == Codes.PURPLE_DUCT || code == Codes.YELLOW_DUCT)
		{
			movementDirection = tryDirection;
			tryDirection = Directions.NONE;
		}
		else
		{
			tryDirection = Directions.NONE;
			movementDirection = Directions.NONE;
		}
	}

	private void Move()
	{
		// A falling block ignores movementDirection; NONE matches no case, so a resting block does
		// nothing.
		if (falling)
		{
			Falling();
		}
		else
		{
			switch (movementDirection)
			{
			case Directions.UP:
				if (moving)
				{
					CheckForPossibleMovesMoving(new Vector2(0f, 1f));
				}
				else
				{
					CheckForPossibleMoves(new Vector2(0f, 1f));
				}
				break;
			case Directions.RIGHT:
				if (moving)
				{
					CheckForPossibleMovesMoving(new Vector2(1f, 0f));
				}
				else
				{
					CheckForPossibleMoves(new Vector2(1f, 0f));
				}
				break;
			case Directions.DOWN:
				if (moving)
				{
					CheckForPossibleMovesMoving(new Vector2(0f, -1f));
				}
				else
				{
					CheckForPossibleMoves(new Vector2(0f, -1f));
				}
				break;
			case Directions.LEFT:
				if (moving)
				{
					CheckForPossibleMovesMoving(new Vector2(-1f, 0f));
				}
				else
				{
					CheckForPossibleMoves(new Vector2(-1f, 0f));
				}
				break;
			}
		}
	}

	private void CheckIfToKill()
	{
		if (base.transform.position.y < -5f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void Falling()
	{
		fallingSpeed += 10f * Time.deltaTime;
		base.transform.Translate(new Vector3(0f, 0f - fallingSpeed, 0f) * Time.deltaTime);
	}

	/// <summary>
	/// Runs whenever the block is not mid-step. It classifies the next cell, turning unusable
	/// ducts, claimed cells and occupied cells into blocking codes. It then either starts the
	/// slide, which can finish in the same frame if speed*deltaTime covers the whole cell, or
	/// handles the collision.
	/// </summary>
	private void CheckForPossibleMoves(Vector2 direction)
	{
		Codes code = MapFunctions.GetCode(position, direction);
		// A purple duct can be entered only if a metro there faces the movement direction;
		// otherwise it is treated as CABLE, a solid cell. When it can be entered, the block
		// shrinks to 0.8.
		if (code == Codes.PURPLE_DUCT)
		{
			if (CheckMetroWays(direction))
			{
				code = Codes.CABLE;
			}
			else
			{
				base.transform.localScale = Vector3.one * 0.8f;
			}
		}
		// CheckYellowDuct returns true when the duct cannot be entered from this side, so true
		// turns the duct into a wall.
		if (code == Codes.YELLOW_DUCT && CheckYellowDuct(direction))
		{
			code = Codes.CABLE;
		}
		// A cell already claimed by another player or block counts as solid, so this mover does
		// not head for it; the check is skipped while dontSetCode is set, unless the target is a
		// trap floor.
		if (code != Codes.PURPLE_DUCT && (!dontSetCode || code == Codes.TRAP_FLOOR))
		{
			for (int i = 0; i < MapManager.instance.map.players.Count; i++)
			{
				if (MapManager.instance.map.players[i] != this && MapManager.instance.map.players[i].busyPosition == new Vector2(position.x + direction.x, position.y + direction.y))
				{
					code = Codes.CABLE;
				}
			}
			for (int j = 0; j < MapManager.instance.map.energyBlocks.Count; j++)
			{
				if (MapManager.instance.map.energyBlocks[j] != this && MapManager.instance.map.energyBlocks[j].busyPosition == new Vector2(position.x + direction.x, position.y + direction.y))
				{
					code = Codes.CABLE;
				}
			}
		}
		// A block sitting in the target cell becomes ENERGY_BLOCK, so the collision branch below
		// can push it; faser sides and purple ducts keep their own code.
		if (code != Codes.FASER_SIDES && code != Codes.PURPLE_DUCT)
		{
			for (int k = 0; k < MapManager.instance.map.energyBlocks.Count; k++)
			{
				if (MapManager.instance.map.energyBlocks[k] != this && MapManager.instance.map.energyBlocks[k].position == new Vector2(position.x + direction.x, position.y + direction.y))
				{
					code = Codes.ENERGY_BLOCK;
				}
			}
		}
		// Blocked outcomes undo any 0.8 or zero scale applied by the duct checks above.
		if (code == Codes.CABLE || code == Codes.ENERGY_BLOCK)
		{
			base.transform.localScale = Vector3.one;
		}
		if (code == Codes.VOID || code == Codes.FLOOR || code == Codes.TRAP_FLOOR || code == Codes.PORTAL_DOWN || code == Codes.PORTAL_UP || code == Codes.PURPLE_DUCT || code == Codes.YELLOW_DUCT)
		{
			busyPosition = new Vector2(position.x + direction.x, position.y + direction.y);
			oldDirection = movementDirection;
			// oldPosition is captured once per step so the target, oldPosition plus the direction
			// on x and z, does not drift as localPosition changes.
			if (!moving)
			{
				oldPosition = base.transform.localPosition;
			}
			moving = true;
			base.transform.localPosition = Vector3.MoveTowards(base.transform.localPosition, new Vector3(direction.x + oldPosition.x, oldPosition.y, oldPosition.z + direction.y), speed * Time.deltaTime);
			currentPosition = base.transform.localPosition;
			// Vector3 == compares approximately, and MoveTowards returns the target exactly once
			// it is within reach, so this passes only on the arrival frame; until then, later
			// frames continue in CheckForPossibleMovesMoving.
			if (!(base.transform.localPosition == oldPosition + new Vector3((int)direction.x, 0f, (int)direction.y)))
			{
				return;
			}
			// When leaving a trap or duct cell, its code is left untouched and the scale restored;
			// otherwise the vacated cell reverts to FLOOR.
			if (dontSetCode)
			{
				dontSetCode = false;
				base.transform.localScale = Vector3.one;
			}
			else
			{
				MapFunctions.SetCode(position, Codes.FLOOR);
			}
			position += direction;
			moving = false;
			if (code != Codes.PURPLE_DUCT)
			{
				StartFloorsLight();
			}
			// On entering a hole, the block stops, releases its claim and leaves the map's block
			// list, so nothing collides with it or pushes it.
			if (code == Codes.VOID)
			{
				oldDirection = movementDirection;
				movementDirection = Directions.NONE;
				busyPosition = Vector2.one * -1f;
				falling = true;
				MapManager.instance.map.energyBlocks.Remove(this);
			}
			// The trap floor starts its countdown and keeps its own code while the block stands on
			// it.
			if (code == Codes.TRAP_FLOOR)
			{
				StartFallingFloor();
				dontSetCode = true;
			}
			if (code == Codes.PURPLE_DUCT)
			{
				oldDirection = movementDirection;
				movementDirection = Directions.NONE;
				busyPosition = Vector2.one * -1f;
				StartMetroWays();
			}
			// Ordinary cells get ENERGY_BLOCK so the map shows them as occupied; holes, portals,
			// traps and ducts keep their code.
			if (code != Codes.VOID && code != Codes.PORTAL_DOWN && code != Codes.PORTAL_UP && code != Codes.TRAP_FLOOR && code != Codes.PURPLE_DUCT && code != Codes.YELLOW_DUCT)
			{
				MapFunctions.SetCode(position, Codes.ENERGY_BLOCK);
			}
		}
		else
		{
			// On hitting another block, that block receives this movement direction as a push
			// request and this block stops.
			if (code == Codes.ENERGY_BLOCK)
			{
				MusicManager.instance.PlayColision();
				StartEnergyBlock((int)position.x + (int)direction.x, (int)position.y + (int)direction.y);
				if (!dontSetCode)
				{
					MapFunctions.SetCode(position, Codes.ENERGY_BLOCK);
				}
				// A block standing on a trap or purple duct is sent through the metro on its cell;
				// otherwise it bounces back, so an oldDirection of LEFT becomes a
				// movementDirection of RIGHT.
				if (dontSetCode)
				{
					Codes currentCode = MapFunctions.GetCode(position);
					if (currentCode == Codes.PURPLE_DUCT || currentCode == Codes.TRAP_FLOOR)
					{
						oldDirection = movementDirection;
						movementDirection = Directions.NONE;
						busyPosition = Vector2.one * -1f;
						StartMetroWaysForced();
					}
					else
					{
						if (oldDirection == Directions.DOWN)
						{
							movementDirection = Directions.UP;
						}
						if (oldDirection == Directions.UP)
						{
							movementDirection = Directions.DOWN;
						}
						if (oldDirection == Directions.LEFT)
						{
							movementDirection = Directions.RIGHT;
						}
						if (oldDirection == Directions.RIGHT)
						{
							movementDirection = Directions.LEFT;
						}
					}
				}
				else
				{
					oldDirection = movementDirection;
					movementDirection = Directions.NONE;
					busyPosition = Vector2.one * -1f;
				}
				return;
			}
			// Batteries are never pushed; the block stops, or, while dontSetCode is set, either
			// takes the metro on its cell or bounces back.
			if (code == Codes.BATTERY)
			{
				MusicManager.instance.PlayColision();
				if (!dontSetCode)
				{
					MapFunctions.SetCode(position, Codes.ENERGY_BLOCK);
				}
				if (dontSetCode)
				{
					Codes currentCode = MapFunctions.GetCode(position);
					if (currentCode == Codes.PURPLE_DUCT)
					{
						oldDirection = movementDirection;
						movementDirection = Directions.NONE;
						busyPosition = Vector2.one * -1f;
						StartMetroWaysForced();
					}
					else
					{
						if (oldDirection == Directions.DOWN)
						{
							movementDirection = Directions.UP;
						}
						if (oldDirection == Directions.UP)
						{
							movementDirection = Directions.DOWN;
						}
						if (oldDirection == Directions.LEFT)
						{
							movementDirection = Directions.RIGHT;
						}
						if (oldDirection == Directions.RIGHT)
						{
							movementDirection = Directions.LEFT;
						}
					}
				}
				else
				{
					oldDirection = movementDirection;
					movementDirection = Directions.NONE;
					busyPosition = Vector2.one * -1f;
				}
				return;
			}
			// A faser switch stops the block silently and leaves the map code alone.
			if (code == Codes.FASER_SWITCH)
			{
				oldDirection = movementDirection;
				movementDirection = Directions.NONE;
				busyPosition = Vector2.one * -1f;
			}
			else if (code == Codes.FASER_SIDES)
			{
				// Faser sides stop the block with their own sound; oldDirection is not updated in
				// this branch.
				MusicManager.instance.PlayFaserHit();
				if (!dontSetCode)
				{
					MapFunctions.SetCode(position, Codes.ENERGY_BLOCK);
				}
				movementDirection = Directions.NONE;
				busyPosition = Vector2.one * -1f;
			}
			else
			{
				// Any other code acts as a wall.
				MusicManager.instance.PlayColision();
				if (!dontSetCode)
				{
					MapFunctions.SetCode(position, Codes.ENERGY_BLOCK);
				}
				movementDirection = Directions.NONE;
				busyPosition = Vector2.one * -1f;
			}
		}
	}

	/// <summary>
	/// Continues a step that has already begun; map effects are applied only on the arrival frame.
	/// </summary>
	private void CheckForPossibleMovesMoving(Vector2 direction)
	{
		base.transform.localPosition = Vector3.MoveTowards(base.transform.localPosition, new Vector3(direction.x + oldPosition.x, oldPosition.y, oldPosition.z + direction.y), speed * Time.deltaTime);
		currentPosition = base.transform.localPosition;
		if (!(base.transform.localPosition == oldPosition + new Vector3((int)direction.x, 0f, (int)direction.y)))
		{
			return;
		}
		// position still holds the departure cell, so this reads the code of the cell just
		// reached.
		Codes code = MapFunctions.GetCode(position, direction);
		if (dontSetCode)
		{
			dontSetCode = false;
			// Entering a yellow duct keeps the reduced scale set by CheckYellowDuct.
			if (code != Codes.YELLOW_DUCT)
			{
				base.transform.localScale = Vector3.one;
			}
		}
		else
		{
			MapFunctions.SetCode(position, Codes.FLOOR);
		}
		position += direction;
		moving = false;
		if (code != Codes.PURPLE_DUCT && code != Codes.YELLOW_DUCT)
		{
			StartFloorsLight();
		}
		// Landing next to a faser switch may toggle it; see CheckFaser.
		CheckFaserPosition((int)position.x, (int)position.y);
		if (code == Codes.VOID)
		{
			oldDirection = movementDirection;
			movementDirection = Directions.NONE;
			busyPosition = Vector2.one * -1f;
			falling = true;
			MapManager.instance.map.energyBlocks.Remove(this);
		}
		if (code == Codes.TRAP_FLOOR)
		{
			StartFallingFloor();
		}
		if (code == Codes.PURPLE_DUCT)
		{
			oldDirection = movementDirection;
			movementDirection = Directions.NONE;
			busyPosition = Vector2.one * -1f;
			StartMetroWays();
		}
		// A yellow duct turns the block onto its exit direction and keeps it sliding; dontSetCode
		// keeps the duct's code from being overwritten below and again on leaving.
		if (code == Codes.YELLOW_DUCT)
		{
			GetYellowDuctDirection();
			dontSetCode = true;
		}
		if (code == Codes.FASER_SWITCH)
		{
			CheckFaser((int)position.x + (int)direction.x, (int)position.y + (int)direction.y, (int)position.x, (int)position.y);
		}
		if (code != Codes.VOID && code != Codes.PORTAL_DOWN && code != Codes.PORTAL_UP && code != Codes.TRAP_FLOOR && code != Codes.PURPLE_DUCT && code != Codes.YELLOW_DUCT && !dontSetCode)
		{
			MapFunctions.SetCode(position, Codes.ENERGY_BLOCK);
		}
	}

	/// <summary>
	/// Re-evaluates the current cell after the map changes underneath, for example when a falling
	/// floor turns it VOID; of the three handled codes, only FLOOR ends up marked ENERGY_BLOCK.
	/// </summary>
	public void CheckForThingsUnderneath()
	{
		Codes code = MapFunctions.GetCode(position);
		if (code == Codes.FLOOR || code == Codes.VOID || code == Codes.TRAP_FLOOR)
		{
			if (code == Codes.VOID)
			{
				oldDirection = movementDirection;
				movementDirection = Directions.NONE;
				busyPosition = Vector2.one * -1f;
				falling = true;
				MapManager.instance.map.energyBlocks.Remove(this);
			}
			if (code == Codes.TRAP_FLOOR)
			{
				StartFallingFloor();
			}
			if (code != Codes.VOID && code != Codes.PORTAL_DOWN && code != Codes.PORTAL_UP && code != Codes.TRAP_FLOOR && code != Codes.PURPLE_DUCT)
			{
				MapFunctions.SetCode(position, Codes.ENERGY_BLOCK);
			}
		}
	}

	private void StartFloorsLight()
	{
		for (int i = 0; i < MapManager.instance.map.floors.Count; i++)
		{
			if (MapManager.instance.map.floors[i].position == position)
			{
				MapManager.instance.map.floors[i].SetColorFadingActive();
			}
		}
	}

	/// <summary>
	/// Hands the block to the first metro on its cell whose facing equals oldDirection, the
	/// direction the block entered with; the forced variant below ignores facing.
	/// </summary>
	private void StartMetroWays()
	{
		for (int i = 0; i < MapManager.instance.map.metros.Count; i++)
		{
			if (MapManager.instance.map.metros[i].position == position && MapManager.instance.map.metros[i].facingDirection == oldDirection)
			{
				MapManager.instance.map.metros[i].Teletransport(this);
				break;
			}
		}
	}

	private void StartMetroWaysForced()
	{
		for (int i = 0; i < MapManager.instance.map.metros.Count; i++)
		{
			if (MapManager.instance.map.metros[i].position == position)
			{
				MapManager.instance.map.metros[i].Teletransport(this);
				break;
			}
		}
	}

	/// <summary>
	/// Returns false when a metro at the next cell faces movementDirection, meaning the duct can be
	/// entered, and true when it is blocked.
	/// </summary>
	private bool CheckMetroWays(Vector2 direction)
	{
		for (int i = 0; i < MapManager.instance.map.metros.Count; i++)
		{
			if (MapManager.instance.map.metros[i].position == new Vector2(position.x + direction.x, position.y + direction.y) && MapManager.instance.map.metros[i].facingDirection == movementDirection)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Picks the duct exit from the entry direction: entering on direction1_entry leaves by
	/// direction1_exit, and any other entry leaves by direction2_exit.
	/// </summary>
	private bool GetYellowDuctDirection()
	{
		for (int i = 0; i < MapManager.instance.map.yellowDucts.Count; i++)
		{
			if (MapManager.instance.map.yellowDucts[i].position == position)
			{
				if (MapManager.instance.map.yellowDucts[i].direction1_entry == oldDirection)
				{
					oldDirection = movementDirection;
					movementDirection = MapManager.instance.map.yellowDucts[i].direction1_exit;
				}
				else
				{
					oldDirection = movementDirection;
					movementDirection = MapManager.instance.map.yellowDucts[i].direction2_exit;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Returns false only when a duct at the next cell accepts movementDirection on either entry,
	/// hiding the block (scale 0) for rotating ducts or shrinking it to 0.8; with no duct there, or
	/// the wrong side, it returns true.
	/// </summary>
	private bool CheckYellowDuct(Vector2 direction)
	{
		for (int i = 0; i < MapManager.instance.map.yellowDucts.Count; i++)
		{
			if (MapManager.instance.map.yellowDucts[i].position == new Vector2(position.x + direction.x, position.y + direction.y))
			{
				if (MapManager.instance.map.yellowDucts[i].direction1_entry == movementDirection || MapManager.instance.map.yellowDucts[i].direction2_entry == movementDirection)
				{
					if (MapManager.instance.map.yellowDucts[i].rotate)
					{
						base.transform.localScale = Vector3.zero;
					}
					else
					{
						base.transform.localScale = Vector3.one * 0.8f;
					}
					return false;
				}
				return true;
			}
		}
		return true;
	}

	/// <summary>
	/// The pushed block acts on the request in its own CheckPushRequest on its next Update.
	/// </summary>
	private void StartEnergyBlock(int x, int y)
	{
		for (int i = 0; i < MapManager.instance.map.energyBlocks.Count; i++)
		{
			if (MapManager.instance.map.energyBlocks[i].position == new Vector2(x, y))
			{
				MapManager.instance.map.energyBlocks[i].tryDirection = movementDirection;
			}
		}
	}

	/// <summary>
	/// Passes this block as the occupant, so the floor waits until the block has moved off before
	/// collapsing.
	/// </summary>
	private void StartFallingFloor()
	{
		for (int i = 0; i < MapManager.instance.map.fallingFloors.Count; i++)
		{
			if (MapManager.instance.map.fallingFloors[i].position == position)
			{
				MapManager.instance.map.fallingFloors[i].StartFalling(null, this);
			}
		}
	}

	/// <summary>
	/// Checks the four cells next to the block for a faser switch and, for each match, lets
	/// CheckFaser test whether this cell is that switch's trigger.
	/// </summary>
	private void CheckFaserPosition(int x, int y)
	{
		for (int i = 0; i < MapManager.instance.map.faserSwitch.Count; i++)
		{
			if (MapManager.instance.map.faserSwitch[i].position == new Vector2(position.x + 1f, position.y))
			{
				CheckFaser(x + 1, y, x, y);
			}
			if (MapManager.instance.map.faserSwitch[i].position == new Vector2(position.x - 1f, position.y))
			{
				CheckFaser(x - 1, y, x, y);
			}
			if (MapManager.instance.map.faserSwitch[i].position == new Vector2(position.x, position.y + 1f))
			{
				CheckFaser(x, y + 1, x, y);
			}
			if (MapManager.instance.map.faserSwitch[i].position == new Vector2(position.x, position.y - 1f))
			{
				CheckFaser(x, y - 1, x, y);
			}
		}
	}

	/// <summary>
	/// Toggles each switch at (x,y) whose switchPosition is (x1,y1). Turning off shuts every ray,
	/// switch and wall and clears each FASER_SIDES cell to FLOOR, storing that cell in every
	/// switch's x and y. Turning on lights them all and writes FASER_SIDES at the matched switch's
	/// x and y. With one such cell at (3,4), turning off stores x=3, y=4 and makes the cell FLOOR,
	/// and turning on restores FASER_SIDES at (3,4).
	/// </summary>
	private void CheckFaser(int x, int y, int x1, int y1)
	{
		for (int i = 0; i < MapManager.instance.map.faserSwitch.Count; i++)
		{
			if (!(MapManager.instance.map.faserSwitch[i].position == new Vector2(x, y)) || !(MapManager.instance.map.faserSwitch[i].switchPosition == new Vector2(x1, y1)))
			{
				continue;
			}
			if (MapManager.instance.map.faserSwitch[i].on)
			{
				foreach (RaysControl faser in MapManager.instance.map.fasers)
				{
					faser.GoOff();
				}
				for (int j = 0; j < MapManager.instance.map.size.x; j++)
				{
					for (int k = 0; k < MapManager.instance.map.size.y; k++)
					{
						if (MapFunctions.GetCode(j, k) != Codes.FASER_SIDES)
						{
							continue;
						}
						foreach (FaserControl faserControl in MapManager.instance.map.faserSwitch)
						{
							faserControl.x = j;
							faserControl.y = k;
							faserControl.GoOff();
						}
						foreach (FaserWallControl faserWall in MapManager.instance.map.faserWalls)
						{
							faserWall.GoOff();
						}
						MapFunctions.SetCode(j, k, Codes.FLOOR);
					}
				}
			}
			else
			{
				foreach (FaserControl faserControl in MapManager.instance.map.faserSwitch)
				{
					faserControl.GoOn();
				}
				foreach (FaserWallControl faserWall in MapManager.instance.map.faserWalls)
				{
					faserWall.GoOn();
				}
				foreach (RaysControl faser in MapManager.instance.map.fasers)
				{
					faser.GoOn(false);
				}
				MapFunctions.SetCode(MapManager.instance.map.faserSwitch[i].x, MapManager.instance.map.faserSwitch[i].y, Codes.FASER_SIDES);
			}
		}
	}
}
