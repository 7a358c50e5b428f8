using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenreVex.MapRelatedFunctions;
using RenreVex.UI.InGame;

/// <summary>
/// Reads one swipe or tap per touch and sends it to a character or gear, or, in buy mode, to the
/// block being placed. While a coroutine tracks the touch, running stays true so Update starts no
/// second one.
/// </summary>
public class GameController : MonoBehaviour {

	//Reference to self script for static reference
	public static GameController instance;

	//Switch to set Game Control active
	[Header("Switch to set Game Control active")]
	public bool active = false;

	//Variable that holds the touch information
	public Touch touch;

	//Bool to indentify if a touch has been made
	public bool touchActive = false;

	//Bool to control if the game already found an object for movement purpose
	public bool foundObject = false;

	//Bool to know if game is running an underlying system
	public bool running = false;

	//Bool to know if the game is on the block buying mode
	public bool buyMode = false;

	//Bool to know if any movement has been made with the touch controller
	public bool movementMade = false;

	//Player controller refference to see which player has been selected for movement
	public PlayerController activePlayer;

	//Gear controller refference to see which gear has been selected
	public GearControl activeGear;

	//Block controller refference to see which block is being placed
	public BlockController activeBlock;

	//The minimum distance of a swipe movement for player interpretation
	public float minDistance;
	/// <summary>
	/// Best distances found during one GetObject call; both are reset to 100 at the start of each
	/// call.
	/// </summary>
	float minDistancePlayer;
	float minDistanceGear;

	//Called when the script is loaded
	void Awake () {
		//Set a static reference to that script for later fast refference
		instance = this;
		// The swipe threshold scales with screen width: on a 1080-pixel-wide screen a drag must
		// pass 10.8 pixels on one axis to count.
		minDistance = Screen.width * 0.01f;
	}

	//Called every frame
	void Update () {

		//If game control is running interfacing code, jump to next update cycle
		if(running || !active) return;

		//If buy mode is active
		if(buyMode) {

			//If no touch has been registered
			if(!touchActive) CheckInput();
			else StartCoroutine(MoveBlock());

		}
		else {
			//If no touch has been registered
			if(!touchActive) CheckInput();

			//If no object has been found for selection
			else if(!foundObject) GetObject();

			//If an object has already been found, get movement direction
			else StartCoroutine(GetDirection());
		}

	}

	/// <summary>
	/// Only flips the flag; Update reads it on the next frame to choose between block dragging and
	/// object selection.
	/// </summary>
	public void SwitchBuyMode()
	{
		//Just switch the buy mode bool
		buyMode = !buyMode;
	}

	/// <summary>
	/// Spawns a bought energy block on a free floor tile and makes it activeBlock for dragging. 20
	/// works as an out-of-range marker, so this relies on floor coordinates staying below 20; if
	/// either coordinate is still 20 nothing is spawned.
	/// </summary>
	public void GenerateEnergyBlock()
	{
		//Block starting coordinates are either at the far end
		int x = 20;
		// A tile replaces the current pick only when both its x and y are smaller. For example,
		// after (3,5) a free tile at (2,7) is skipped.
		int y = 20;

		//Search through all the map floor pieces
		foreach (FloorControl floor in MapManager.instance.map.floors)
		{
			//If the piece is a floor
			if(MapFunctions.GetCode(floor.position) == Codes.FLOOR)
			{
				// A tile counts as free only when no energy block and no player share its
				// position.
				bool free = true;

				//Check if there is an energy block on it
				foreach (BlockController thisBlock in MapManager.instance.map.energyBlocks)
				{
					//And if so, mark the space as occupied
					if(thisBlock.position == floor.position) free = false;
				}

				//Check if there is a player on it
				foreach (PlayerController thisPlayer in MapManager.instance.map.players)
				{
					//And if so, mark the space as occupied
					if(thisPlayer.position == floor.position) free = false;
				}

				//If there is space free for spawning a new block and the coords for it are closer to the top corner
				if( free && floor.position.y < y && floor.position.x < x)
				{
					//Save the floor position as the starting optimal position for now
					y = (int)floor.position.y;
					x = (int)floor.position.x;
				}
			}
		}

		//If no place for block is located, return with no spawning
		if(x == 20 || y == 20) return;

		//Reset the map rotation
		MapManager.instance.map.mapsHolder.GetComponent<MapMovement>().ignore = true;
		// Map rotation is saved and zeroed so the block is placed against the unrotated map, then
		// restored below. MapMovement's ignore flag is held true in between.
		Quaternion rotationMemory = new Quaternion(MapManager.instance.map.mapsHolder.transform.localRotation.x, MapManager.instance.map.mapsHolder.transform.localRotation.y, MapManager.instance.map.mapsHolder.transform.localRotation.z, MapManager.instance.map.mapsHolder.transform.localRotation.w);
		MapManager.instance.map.mapsHolder.transform.localRotation = Quaternion.Euler( Vector3.zero );

		//Destroy the buy mode arrow it exists
		if( MapManager.instance.map.arrows.Count > 0)
		{
			// Only the first arrow is removed; any others stay in the list.
			Destroy(MapManager.instance.map.arrows[0]);
			MapManager.instance.map.arrows.RemoveAt(0);
		}

		//Finaly Generate the block at the coordinates presented
		MapFunctions.InstantiateEnergyBlockDinamic(x, y, 0, MapManager.instance.map, out activeBlock);

		//Reset map rotation
		MapManager.instance.map.mapsHolder.transform.localRotation = rotationMemory;
		MapManager.instance.map.mapsHolder.GetComponent<MapMovement>().ignore = false;

	}

	//Function to check if there is an input
	void CheckInput () {

		// Mouse button 0 lets the same flow run without touches, on desktop or in the editor.
		if(Input.touchCount > 0 || Input.GetMouseButton(0))
		{
			touchActive = true;
		}
	}

	//Function to get where the touch has been made
	void GetObject () {

		// The start value is above both pick radii, so any player within 2.5 units of the hit can
		// win.
		minDistancePlayer = 100;

		//Create raycast information variable
		RaycastHit hit;

		//Create ray depending on input type
		Ray ray;
		if(Input.touchCount > 0) ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
		else ray = Camera.main.ScreenPointToRay(Input.mousePosition);

		//Use the raycast to know if we hit any object
		if(Physics.Raycast(ray, out hit, Mathf.Infinity))
		{
			for (int i = 0; i < MapManager.instance.map.players.Count; i++)
			{
				//Select the closest player near the hit point
				float dist = Vector2.Distance(new Vector2(MapManager.instance.map.players[i].transform.position.x, MapManager.instance.map.players[i].transform.position.z), new Vector2(hit.point.x, hit.point.z));
				// The nearest player within 2.5 units of the hit point wins. Distance is measured
				// on the ground plane (x,z), so height is ignored.
				if( dist < minDistancePlayer && dist < 2.5f )
				{
					activePlayer = MapManager.instance.map.players[i];
					minDistancePlayer = dist;
				}
			}
		}

		// Gears use a tighter 1.5-unit radius. A single tap can select both a player and a gear.
		minDistanceGear = 100;

		//Use the raycast to know if we hit any object
		if(Physics.Raycast(ray, out hit, Mathf.Infinity))
		{
			for (int i = 0; i < MapManager.instance.map.gears.Count; i++)
			{
				//Select the closest gear near the hit point
				float dist = Vector2.Distance(new Vector2(MapManager.instance.map.gears[i].transform.position.x, MapManager.instance.map.gears[i].transform.position.z), new Vector2(hit.point.x, hit.point.z));
				if( dist < minDistanceGear && dist < 1.5f )
				{
					activeGear = MapManager.instance.map.gears[i];
					minDistanceGear = dist;
				}
			}
		}

		//If a player or gear has been selected for game control movement, mark it
		if(activePlayer != null || activeGear != null) foundObject = true;
		else touchActive = false;
	}

	//Function to get where the touch has been made
	IEnumerator GetDirection () {

		//Bool to make an operation single run per software cycle
		running = true;
		// Only the net drag over the whole touch decides the direction. The larger axis wins, and
		// a tie goes to the vertical branch.
		touch.accumulated = Vector2.zero;

		//Store touch count value for movement direction calculation
		if(Input.touchCount > 0)
			while(Input.touchCount > 0) {
				//Store the touch
				touch.accumulated += Input.touches[0].deltaPosition;
				// Yields each frame until the finger lifts, so the deltas of every frame are
				// summed.
				yield return null;
			}
		else {
			// The mouse has no deltaPosition, so the delta is taken between positions on
			// successive frames.
			Vector2 lastPosition = Input.mousePosition;
			// do-while samples at least one frame even if the button was already released.
			do {
				Vector2 currentPosition = Input.mousePosition;
				Vector2 deltaPosition = currentPosition - lastPosition;
				lastPosition = currentPosition;
				touch.accumulated += deltaPosition;
				yield return null;
			} while(Input.GetMouseButton(0));
		}

		//Send movement direction information from the player if a player was selected
		if(activePlayer != null) {
			//Mark movement based on touch information
			if(Mathf.Abs(touch.accumulated.x) > Mathf.Abs(touch.accumulated.y)) {
				//Mark movement based on touch information
				if(touch.accumulated.x > minDistance) {
					//Mark movement based on touch information
					activePlayer.tryDirection = Directions.RIGHT;
					activePlayer.StopBlink();
					// Only ever set here; this class never clears it.
					movementMade = true;
				}
				//Mark movement based on touch information
				else if(touch.accumulated.x < -minDistance) {
					//Mark movement based on touch information
					activePlayer.tryDirection = Directions.LEFT;
					activePlayer.StopBlink();
					movementMade = true;
				}
			}
			else {
				//Mark movement based on touch information
				if(touch.accumulated.y > minDistance) {
					//Mark movement based on touch information
					activePlayer.tryDirection = Directions.UP;
					activePlayer.StopBlink();
					movementMade = true;
				}
				//Mark movement based on touch information
				else if(touch.accumulated.y < -minDistance) {
					//Mark movement based on touch information
					activePlayer.tryDirection = Directions.DOWN;
					activePlayer.StopBlink();
					movementMade = true;
				}
			}

			//Turn game controls back to active state, and not run anymore
			running = false;
			// Clearing these hands Update back to CheckInput on the next frame. A swipe shorter
			// than minDistance sets no direction but still ends here.
			touchActive = false;
			foundObject = false;
			activePlayer = null;
		}

		//Send rotation information to the gear if a gear was selected
		if(activeGear != null) {
			//Run to check how to rotate the gears
			running = true;

			//Get if the touch was released at the point
			if(Mathf.Abs(touch.accumulated.x) < minDistance && Mathf.Abs(touch.accumulated.y) < minDistance)
				activeGear.CheckRotation();

			//Turn game controls back to active state, and not run anymore
			running = false;
			// The reset happens whether or not the gear turned. A gear only turns on a tap,
			// meaning a net drag under minDistance on both axes.
			touchActive = false;
			foundObject = false;
			activeGear = null;
			activePlayer = null;
		}
	}

	//Function to move the bought block to where the touch is
	IEnumerator MoveBlock () {

		//Don't move anything if there is no block or no block location set
		if(activeBlock == null)
			yield break;

		//Bool to make an operation single run per software cycle
		running = true;
		// Drag loop. While the finger or button is held, the block snaps each frame to the rounded
		// floor cell under the pointer.
		Vector2 pointerPosition = new Vector2();

		//Store touch count value for movement direction calculation
		do {

			//Store the current touch count in mobiles
			if(Input.touchCount > 0) pointerPosition = Input.touches[0].position;

			//Store the current touch count in PC
			else pointerPosition = Input.mousePosition;

			//Get the ray that the mouse clicked
			Ray ray = Camera.main.ScreenPointToRay(pointerPosition);
			RaycastHit hit;

			//Use the raycast to know if we hit any object
			if(Physics.Raycast(ray, out hit, Mathf.Infinity))
			{
				//Only move the object if the piece is a floor
				if(MapFunctions.GetCode(Mathf.RoundToInt(hit.point.x), Mathf.RoundToInt(hit.point.z)) == Codes.FLOOR )
				{

					//Reset the map rotation
					MapManager.instance.map.mapsHolder.GetComponent<MapMovement>().ignore = true;
					// The same zero-and-restore of map rotation as in GenerateEnergyBlock,
					// repeated on every frame the pointer is over floor.
					Quaternion rotationMemory = new Quaternion(MapManager.instance.map.mapsHolder.transform.localRotation.x, MapManager.instance.map.mapsHolder.transform.localRotation.y, MapManager.instance.map.mapsHolder.transform.localRotation.z, MapManager.instance.map.mapsHolder.transform.localRotation.w);
					MapManager.instance.map.mapsHolder.transform.localRotation = Quaternion.Euler( Vector3.zero );

					//Move the energy block, to the new position
					MapFunctions.SetCode(activeBlock.position, Codes.FLOOR);
					// The old cell is reset to FLOOR before the new one is marked. Staying on the
					// same cell therefore leaves it ENERGY_BLOCK.
					activeBlock.position = new Vector2(Mathf.RoundToInt(hit.point.x), Mathf.RoundToInt(hit.point.z));
					activeBlock.transform.localPosition = new Vector3(Mathf.RoundToInt(hit.point.x), 0, Mathf.RoundToInt(hit.point.z));
					MapFunctions.SetCode(activeBlock.position, Codes.ENERGY_BLOCK);

					//Reset map rotation
					MapManager.instance.map.mapsHolder.transform.localRotation = rotationMemory;
					MapManager.instance.map.mapsHolder.GetComponent<MapMovement>().ignore = false;

				}

			}

			// One move per frame; the loop ends on the first frame after release.
			yield return null;
		} while(Input.touchCount > 0 || Input.GetMouseButton(0));

		//Mark the touch as finished
		touchActive = false;
		running = false;
	}
}
