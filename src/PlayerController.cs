/*
 * Drives one grid-based player piece in a level: each frame it reads a direction key, checks the
 * map code of the neighbouring cell through MapFunctions and the lists in MapManager.instance.map,
 * and slides the piece one cell at a time until something stops it. Map cells are addressed by the
 * grid position field, while the transform moves in local space with grid y mapped to local z, so
 * oldPosition anchors each one-unit step and position only advances when the step lands. Movement
 * state lives in movementDirection, moving, busyPosition and dontSetCode, and other pieces read
 * busyPosition and position to avoid sharing cells. On every landing the map is rewritten so the
 * vacated cell becomes FLOOR and an entered plain floor cell becomes BATTERY. Stopping against
 * walls, blocks, gears, terminals or lasers runs terminal win checks, gear binding, block pushes,
 * duct teleports and laser toggles, and stepping onto an empty cell makes the piece fall until it
 * passes world y -5 and the game is lost.
 */
using System.Collections.Generic;
using UnityEngine;
using RenreVex.MapRelatedFunctions;
using UnityEngine.Purchasing;

public class PlayerController : BasicElement
{
    //================================================================================================================================
    //___PROPERTIES___________________________________________________________________________________________________________________
    //================================================================================================================================

    [HideInInspector] public bool moving;
    /// <summary>
    /// Once set, Move only applies Falling each frame; nothing in this class clears it.
    /// </summary>
    [HideInInspector] public bool falling;
    /// <summary>
    /// Makes Update skip kill checks, input and movement while Blink still runs; it also keeps
    /// CheckForThingsUnderneath from starting a fall.
    /// </summary>
    [HideInInspector] public bool ignore;
    /// <summary>
    /// Set together with ignore when the piece drops below world y -5, so Update returns early from
    /// then on.
    /// </summary>
    [HideInInspector] public bool dead;
    /// <summary>
    /// While true, Update switches the pulse off and does nothing else, and ReactivateTerminal will
    /// not release the terminal.
    /// </summary>
    [HideInInspector] public bool inTerminal;
    /// <summary>
    /// Set while the piece stands on a cell whose code must survive the visit (laser sides, trap
    /// floor, yellow duct), so the landing after leaving it skips resetting that cell to FLOOR; it
    /// also changes how a blocked move is handled.
    /// </summary>
    [HideInInspector] public bool dontSetCode;
    /// <summary>
    /// Grows by 10 per second while falling and is used as the downward speed.
    /// </summary>
    float fallingSpeed = 0;
    /// <summary>
    /// Pulse state: blink turns the pulse on, blinkWay says whether brightness is rising, and
    /// blinkTimeLeft counts seconds of rest before the next pulse. blinkTimeLeft starts at 0, so
    /// the first unpaused frame already starts a pulse.
    /// </summary>
    bool blink;
    bool blinkWay;
    float brightness;
    float blinkTimeLeft;
    /// <summary>
    /// Grid cell reserved by the step in progress, so other pieces treat it as taken; (-1,-1) means
    /// no reservation.
    /// </summary>
    public Vector2 busyPosition;
    /// <summary>
    /// Local position where the current step began; the step target is oldPosition plus (dx, 0,
    /// dy).
    /// </summary>
    public Vector3 oldPosition;
    /// <summary>
    /// Copy of the local position taken after each interpolation frame.
    /// </summary>
    public Vector3 currentPosition;
    [HideInInspector]public float cumulativeTime;
    [HideInInspector] public int type;
    public int playerNumber;
    /// <summary>
    /// Direction requested by input; CheckForFreeCode consumes it and resets it to NONE.
    /// </summary>
    public Directions tryDirection;
    /// <summary>
    /// Direction of the slide in progress; NONE means idle, which is the only state in which
    /// CheckInput reads keys.
    /// </summary>
    public Directions movementDirection;
    /// <summary>
    /// Travel direction saved when a step starts or the piece stops; duct handling and the reversal
    /// on preserved cells read it.
    /// </summary>
    public Directions oldDirection;
    /// <summary>
    /// Only set from the y rotation after a yellow duct turns the model: 180 is UP, 270 RIGHT, 0
    /// DOWN, 90 LEFT.
    /// </summary>
    public Directions facingDirection;
    /// <summary>
    /// Both renderers get the same property block, so they always pulse with the same brightness.
    /// </summary>
    public MeshRenderer rend1;
    public MeshRenderer rend2;
    public SpriteRenderer mask;
    public MaterialPropertyBlock props;
    /// <summary>
    /// Gear this piece is bound to; released when a step starts or when the piece falls.
    /// </summary>
    public GearControl currentGear;
    /// <summary>
    /// Terminal this piece is attached to; ReactivateTerminal resets and drops it once the piece
    /// moves away.
    /// </summary>
    [HideInInspector] public TerminalControl terminal;
    /// <summary>
    /// Local units per second; one cell is one unit, so at the default 5 a step takes 0.2 seconds.
    /// </summary>
    public float speed = 5;
    public float targetSpeed = 5;
    //================================================================================================================================
    //___UNITY EVENTS_________________________________________________________________________________________________________________
    //================================================================================================================================
    void Awake()
    {
        // Created here because Blink writes to it on the very first frame.
        props = new MaterialPropertyBlock();
    }
    void Update()
    {
        // Paused and lost states freeze everything, including the pulse.
        if (MapManager.instance.paused)
        {
            return;
        }
        if (MapManager.instance.loose)
        {
            return;
        }
        // Blink runs before the terminal and ignore checks, so an ignored or dead piece still
        // pulses, while a piece in terminal mode has its pulse switched off right after and rests
        // at brightness 1.
        Blink();
        if (inTerminal)
        {
            blink = false;
            return;
        }
        if (ignore || dead)
        {
            return;
        }
        // Order matters: CheckInput sets movementDirection before Move reads it, so a key press
        // starts the step in the same frame, and ReactivateTerminal runs last so it sees the
        // direction just chosen.
        CheckIfToKill();
        CheckInput();
        Move();
        ReactivateTerminal();
    }
    //================================================================================================================================
    //___MEMBER METHODS_______________________________________________________________________________________________________________
    //================================================================================================================================
    void ReactivateTerminal()
    {
        // Releases the attached terminal as soon as the piece is out of terminal mode and has a
        // direction; clearing terminal makes this happen once per attachment.
        if(!inTerminal && terminal != null && movementDirection != Directions.NONE)
        {
            terminal.connected = 0;
            terminal.Blink();
            terminal = null;
        }
    }
    //Loop through properties of player and make him blink
    void Blink()
    {
        // Pulses the shader's _Brightness between 1 and 5 at 5 units per second, so one rise or
        // fall takes 0.8 seconds, then rests 25 seconds at 1 before the next pulse. Example: from
        // 1 with blinkWay true and deltaTime 0.02, brightness goes 1.1, 1.2 and so on until it
        // passes 5, is clamped and starts falling.
        float brightnessSpeed = 5;
        if (MapManager.instance.loose)
        {
            blink = false;
        }
        if (blink)
        {
            if (blinkWay)
            {
                brightness = brightness + brightnessSpeed * Time.deltaTime;
                if (brightness > brightnessSpeed)
                {
                    brightness = brightnessSpeed;
                    blinkWay = false;
                }
                props.SetFloat("_Brightness", brightness);
                rend1.SetPropertyBlock(props);
                rend2.SetPropertyBlock(props);
            }
            else
            {
                brightness = brightness - brightnessSpeed * Time.deltaTime;
                if (brightness < 1)
                {
                    brightness = 1;
                    blinkWay = true;
                }
                props.SetFloat("_Brightness", brightness);
                rend1.SetPropertyBlock(props);
                rend2.SetPropertyBlock(props);
            }
        }
        else
        {
            // The property block is only rewritten when brightness is not already 1, so a resting
            // piece does not push the block every frame.
            float normal = 1;
            if (brightness != normal)
            {
                brightness = normal;
                props.SetFloat("_Brightness", brightness);
                rend1.SetPropertyBlock(props);
                rend2.SetPropertyBlock(props);
            }
            // The 25 second rest only counts down while not pulsing; every started move also
            // resets it to 25.
            blinkTimeLeft -= Time.deltaTime;
            if (blinkTimeLeft < 0)
            {
                blinkTimeLeft = 25;
                blink = true;
            }
        }
    }
    /// <summary>
    /// Ends the current pulse and restarts the full 25 second rest.
    /// </summary>
    public void StopBlink()
    {
        blink = false;
        blinkTimeLeft = 25;
    }
    //Kills unit if he falls too low
    void CheckIfToKill()
    {
        // Tests world y, so it only fires for a piece that has left the grid by falling; the flags
        // stop all further input and movement before the loss is reported.
        if(transform.position.y < -5)
        {
            ignore = true;
            falling = false;
            dead = true;
            MapManager.instance.LoseGame();
        }
    }
    //Checks for key presses and starts movement when key was pressed
    void CheckInput()
    {
        if(MapManager.instance.loose)
        {
            return;
        }
        if (movementDirection != Directions.NONE)//<----makes player to move only in one direction at a time
        {
            return;
        }
        // Keys are checked in a fixed order, so Up wins over Down, Down over Left and Left over
        // Right when several are held. With no key held, tryDirection keeps its value, which is
        // NONE after any earlier call to CheckForFreeCode.
        if (Input.GetButton("Up")) { tryDirection = Directions.UP;  }
        else if (Input.GetButton("Down")) { tryDirection = Directions.DOWN; }
        else if (Input.GetButton("Left")) { tryDirection = Directions.LEFT; }
        else if (Input.GetButton("Right")) { tryDirection = Directions.RIGHT; }
        // Grid vectors: UP is (0,1), RIGHT (1,0), DOWN (0,-1), LEFT (-1,0); Move uses the same
        // mapping.
        switch (tryDirection) 
        {
            case Directions.UP:
                CheckForFreeCode(new Vector2(0,1));
                break;
            case Directions.RIGHT:
                CheckForFreeCode(new Vector2(1, 0));
                break;
            case Directions.DOWN:
                CheckForFreeCode(new Vector2(0, -1));
                break;
            case Directions.LEFT:
                CheckForFreeCode(new Vector2(-1, 0));
                break;
            default:
                break;
        }
    }
    // Checks if here is floor code  or 0 or portal ot falling floor from given direction, starts movement
    void CheckForFreeCode(Vector2 direction)
    {
        // Gate for starting a slide: only the walkable codes that CheckForPossibleMoves also steps
        // onto are accepted, and any other code cancels the request, leaving both directions NONE.
        // With lasers in the map, a laser on another cell or one that is off lets the move
        // through, while an active laser on the piece's own cell cancels it.
        Codes code = MapFunctions.GetCode(position, direction);//<------getting code type
        if (code == Codes.NO_FLOOR || code == Codes.FLOOR || code == Codes.TRAP_FLOOR || code == Codes.PORTAL_DOWN || code == Codes.PORTAL_UP || code == Codes.PURPLE_DUCT || code == Codes.YELLOW_DUCT)
        {
            if (MapManager.instance.map.fasers.Count > 0)
            {
                foreach (RaysControl fas in MapManager.instance.map.fasers)
                {
                    // Every laser is visited, so the swipe sound plays once for each laser that
                    // lets the move through.
                    if (fas.position != position)
                    {
                        MusicManager.instance.PlaySwipe();
                        // A later laser keeps the way an earlier one let through.
                        movementDirection = tryDirection != Directions.NONE ? tryDirection : movementDirection;
                        tryDirection = Directions.NONE;
                        blink = false;
                        blinkTimeLeft = 25;
                    }
                    else if (!fas.on)
                    {
                        MusicManager.instance.PlaySwipe();
                        movementDirection = tryDirection != Directions.NONE ? tryDirection : movementDirection;
                        tryDirection = Directions.NONE;
                        blink = false;
                        blinkTimeLeft = 25;
                    }
                    else
                    {
                        // Active laser on the piece's own cell: the request is dropped, and since
                        // tryDirection is now NONE, later lasers in the loop keep
                        // movementDirection at NONE.
                        tryDirection = Directions.NONE;
                        movementDirection = Directions.NONE;
                    }
                }
            }
            else
            {
                // No lasers: the requested direction is taken as is.
                MusicManager.instance.PlaySwipe();
                movementDirection = tryDirection;
                tryDirection = Directions.NONE;
                blink = false;
                blinkTimeLeft = 25;
            }
        }
        else//<----if there is not available code, we just stop movement
        {
            tryDirection = Directions.NONE;
            movementDirection = Directions.NONE;
        }
    }
    void Move()
    {
        // A falling piece ignores movementDirection completely.
        if (falling)
        {
            Falling();
            return;
        }
        // moving selects between starting a step onto the next cell with full checks and
        // continuing a step already under way, which only interpolates and handles the landing.
        switch (movementDirection)
        {
            case Directions.UP:
                if (moving)
                {
                    CheckForPossibleMovesMoving(new Vector2(0, 1));
                }
                else
                {
                    CheckForPossibleMoves(new Vector2(0, 1));
                }
                break;
            case Directions.RIGHT:
                if (moving)
                {
                    CheckForPossibleMovesMoving(new Vector2(1, 0));
                }
                else
                {
                    CheckForPossibleMoves(new Vector2(1, 0));
                }
                break;
            case Directions.DOWN:
                if (moving)
                {
                    CheckForPossibleMovesMoving(new Vector2(0, -1));
                }
                else
                {
                    CheckForPossibleMoves(new Vector2(0, -1));
                }
                break;
            case Directions.LEFT:
                if (moving)
                {
                    CheckForPossibleMovesMoving(new Vector2(-1, 0));
                }
                else
                {
                    CheckForPossibleMoves(new Vector2(-1, 0));
                }
                break;
            default:
                break;
        }
    }
    //Aplies falling movement
    void Falling()
    {
        // Releases any bound gear, then accelerates downward at 10 units per second squared; from
        // rest the piece drops about 5 units in one second.
        if (currentGear != null)
        {
            currentGear.SwitchTexture(this, false);
            currentGear = null;
        }
        fallingSpeed += 10 * Time.deltaTime;
        transform.Translate(new Vector3(0, -fallingSpeed, 0) * Time.deltaTime);
    }
    //First check for possible moves and start movement if they are valid
    void CheckForPossibleMoves(Vector2 direction)
    {
        // Runs when the piece is idle at a cell with a direction: the raw code of the neighbouring
        // cell is rewritten by duct, piece and block checks into the code that picks a branch
        // below, then either a step starts or the piece stops and runs the stop reactions. It is
        // reached after a key press and again after each landing while movementDirection stays
        // set, which is what keeps the piece sliding cell after cell.
        Codes code = MapFunctions.GetCode(position, direction);//<------getting code type
        // A purple duct can be entered only when a metro at that cell faces the travel direction;
        // then the piece shrinks to 0.8 and the code stays PURPLE_DUCT, otherwise it becomes CABLE
        // and blocks like a wall.
        if (code == Codes.PURPLE_DUCT)
        {
            if (CheckMetroWays(direction))
            {
                code = Codes.CABLE;
            }
            else
            {
                transform.localScale = Vector3.one * 0.8f;
            }          
        }
        // A yellow duct becomes CABLE unless a duct there accepts the travel direction at one of
        // its entries; CheckYellowDuct also sets the scale for entering.
        if (code == Codes.YELLOW_DUCT)
        {
            if (CheckYellowDuct(direction))
            {
                code = Codes.CABLE;
            }
        }
        // An energy block inside the duct cell overrides it, so the block is pushed instead of the
        // duct being entered.
        if (code == Codes.YELLOW_DUCT)//<------when going to yellow duct, checking is here 0 battery behind it
        {
            for (int i = 0; i < MapManager.instance.map.energyBlocks.Count; i++)
            {

                if (MapManager.instance.map.energyBlocks[i].position == new Vector2(position.x + direction.x, position.y + direction.y))//<------getting throug all energy blocks to check for possible collisions
                {
                    code = Codes.ENERGY_BLOCK;
                }
            }
        }
        
        // Purple duct entry was already checked against the metro, so it skips the piece and block
        // collision checks.
        if (code != Codes.PURPLE_DUCT)
        {
            //<---here is checking for weird situations when you want similiar objects to stack. They should not be able to go one after another on the same places
            if (!dontSetCode || code == Codes.TRAP_FLOOR)
            {
                // Another piece standing on the target, or already stepping into it through
                // busyPosition, turns the target into CABLE; the (-1,-1) test keeps an unreserved
                // piece from matching. This only runs when the piece is not on a preserved cell,
                // or when the target is a trap floor.
                for (int i = 0; i < MapManager.instance.map.players.Count; i++)
                {
                    if (MapManager.instance.map.players[i] != this)
                    {
                        if (MapManager.instance.map.players[i].busyPosition == new Vector2(position.x + direction.x, position.y + direction.y) && MapManager.instance.map.players[i].busyPosition != Vector2.one * (-1))//<------getting throug all players to check for possible collisions
                        {
                            code = Codes.CABLE;
                        }
                        if (MapManager.instance.map.players[i].position == new Vector2(position.x + direction.x, position.y + direction.y))//<------getting throug all players to check for possible collisions
                        {
                            code = Codes.CABLE;
                        }
                    }
                        
                }


                // Cells reserved by moving energy blocks block the step the same way.
                for (int i = 0; i < MapManager.instance.map.energyBlocks.Count; i++)
                {
                    if (MapManager.instance.map.energyBlocks[i] != this)
                    {
                        if (MapManager.instance.map.energyBlocks[i].busyPosition == new Vector2(position.x + direction.x, position.y + direction.y) && MapManager.instance.map.energyBlocks[i].busyPosition != Vector2.one * (-1))//<------getting throug all energy blocks to check for possible collisions
                        {
                            code = Codes.CABLE;
                        }
                    }         
                }
            }

            // An energy block standing on the target overrides any CABLE set above, so the block
            // is pushed rather than treated as a wall; laser side targets keep their own handling.
            if (code != Codes.FASER_SIDES)
            {
                for (int i = 0; i < MapManager.instance.map.energyBlocks.Count; i++)
                {
                    if (MapManager.instance.map.energyBlocks[i] != this)
                    {
                        if (MapManager.instance.map.energyBlocks[i].position == new Vector2(position.x + direction.x, position.y + direction.y))//<------getting throug all energy blocks to check for possible collisions
                        {
                            code = Codes.ENERGY_BLOCK;
                        }
                    }
                }
            }
        }
        // Standing on a laser side cell marks it to be preserved, since that cell must still read
        // FASER_SIDES after the piece leaves.
        if (MapFunctions.GetCode(position) == Codes.FASER_SIDES)
        {
            dontSetCode = true;
        }
        // Blocked by a wall or a block: undo any shrink applied by the duct checks above.
        if(code == Codes.CABLE || code == Codes.ENERGY_BLOCK)
        {
            transform.localScale = Vector3.one;
        }
        //<---here end
        if (code == Codes.NO_FLOOR || code == Codes.FLOOR || code == Codes.TRAP_FLOOR || code == Codes.PORTAL_DOWN || code == Codes.PORTAL_UP || code == Codes.PURPLE_DUCT || code == Codes.YELLOW_DUCT)
        //<---if new position has floor, we just start movement
        {
            // Starting a step releases the gear the piece was bound to.
            if (currentGear != null)
            {
                currentGear.SwitchTexture(this, false);
                currentGear = null;
            }
            // Reserves the target cell for the whole step so other pieces cannot step into it at
            // the same time.
            busyPosition = new Vector2(position.x + direction.x, position.y + direction.y);
            oldDirection = movementDirection;
            // oldPosition is captured only on the first frame of a step so the target stays fixed;
            // Move only calls this method when moving is false.
            if (!moving)
            {
                oldPosition = transform.localPosition;
            }
            moving = true;
            // Grid x maps to local x and grid y to local z; MoveTowards lands exactly on the
            // target, which keeps the equality test below reliable.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(direction.x + oldPosition.x, oldPosition.y, oldPosition.z + direction.y), speed * Time.deltaTime);
            currentPosition = transform.localPosition;
            // This landing branch only runs when a whole step fits in one frame, that is when
            // speed times deltaTime is at least 1 (at speed 5, a frame of 0.2 seconds or more);
            // otherwise CheckForPossibleMovesMoving finishes the step.
            if (transform.localPosition == oldPosition + new Vector3((int)direction.x, 0, (int)direction.y))//<------when movement ends
            {
                if (dontSetCode)
                {
                    dontSetCode = false;
                    transform.localScale = Vector3.one;
                }
                else
                {
                    MapFunctions.SetCode(position, Codes.FLOOR);//<---change two codes. previos will be floor now
                }
                position += direction;//<------set new position
                moving = false;
                // One step is counted per landed cell, not per key press.
                MapManager.instance.steps++;
                if (code != Codes.PURPLE_DUCT)
                {
                    StartFloorsLight();
                }
                if (code == Codes.NO_FLOOR)//<<------if we entered space
                {
                    oldDirection = movementDirection;
                    movementDirection = Directions.NONE;
                    busyPosition = Vector2.one * -1;
                    falling = true;
                    // Leaving the players list means other pieces no longer collide with this one.
                    MapManager.instance.map.players.Remove(this);
                }
                if (code == Codes.TRAP_FLOOR)//<<-----if we entered falling floor
                {
                    StartFallingFloor();
                }
                if (code == Codes.PORTAL_DOWN ||  code == Codes.PORTAL_UP )//<<-----if we entered portal
                {
                    StartPortal();
                }
                // Arriving in a purple duct stops the slide and hands the piece to the metro at
                // this cell that faces the travel direction.
                if (code == Codes.PURPLE_DUCT)
                {
                    oldDirection = movementDirection;
                    movementDirection = Directions.NONE;
                    busyPosition = Vector2.one * -1;
                    StartMetroWays();
                }
                // After these exclusions only plain FLOOR is left, so the entered cell becomes
                // BATTERY, which is how other pieces see this one on the map.
                if (code != Codes.NO_FLOOR && code != Codes.PORTAL_DOWN && code != Codes.PORTAL_UP && code != Codes.TRAP_FLOOR && code != Codes.PURPLE_DUCT && code != Codes.YELLOW_DUCT)//<----if its empty floor or battery, we just set code in map to battery 
                {
                    MapFunctions.SetCode(position, Codes.BATTERY);
                }
                // Other pieces that are bound to gears refresh their gear textures after every
                // landing.
                foreach (PlayerController controller in MapManager.instance.map.players)
                {
                    if(controller != this)
                    {
                        if (controller.currentGear != null)
                        {
                            controller.currentGear.SwitchTexture(controller, true);
                        }
                    }
                }
            }
        }
        else if (code == Codes.ENERGY_BLOCK)
        //<----if new position is energy block we need to move it as well
        {
            // PlayParticles only plays the collision sound.
            PlayParticles();
            // Must run before movementDirection is cleared below, because it hands the block the
            // current direction.
            StartEnergyBlock((int)position.x + (int)direction.x, (int)position.y + (int)direction.y);//<---calling this function just to notify engery block about movement
            //below to check if we want to activate terminal 
            if (dontSetCode)
            {
                // On a preserved cell the piece cannot simply stop: on a purple duct or trap floor
                // it stops and is teleported by any metro at this cell whatever its facing;
                // elsewhere the direction is reversed, e.g. LEFT becomes RIGHT, and the return
                // skips the stop reactions so the piece slides back from the next frame.
                Codes currentCode = MapFunctions.GetCode(position);
                if (currentCode == Codes.PURPLE_DUCT || currentCode == Codes.TRAP_FLOOR)
                {
                    StartTerminal();
                    CheckGear((int)position.x, (int)position.y); 
                    oldDirection = movementDirection;
                    movementDirection = Directions.NONE;
                    busyPosition = Vector2.one * -1;
                    StartMetroWaysForced();
                }
                else
                {
                    if (oldDirection == Directions.DOWN)
                    {
                        movementDirection = Directions.UP ;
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
                    return;
                }
            }
            else
            {
                // Normal stop against a block: terminal win checks, binding of an adjacent gear,
                // then direction and reservation are cleared.
                StartTerminal();
                CheckGear((int)position.x, (int)position.y); 
                oldDirection = movementDirection;
                movementDirection = Directions.NONE;
                busyPosition = Vector2.one * -1;
            }
        }
        else if (code == Codes.BATTERY)
        //<----if new position is battery we need to see if it can be moved
        {
            // BATTERY is the code landing pieces write into their own cell, so the move ends here
            // with the collision sound.
            PlayParticles();
            // Same preserved cell rule as for blocks, except that a trap floor stops without a
            // metro teleport.
            if (dontSetCode)
            {
                Codes currentCode = MapFunctions.GetCode(position);
                if (currentCode == Codes.PURPLE_DUCT)
                {
                    StartTerminal();
                    CheckGear((int)position.x, (int)position.y);
                    oldDirection = movementDirection;
                    movementDirection = Directions.NONE;
                    busyPosition = Vector2.one * -1;
                    StartMetroWaysForced();
                }
                else if (currentCode == Codes.TRAP_FLOOR)
                {
                    StartTerminal();
                    CheckGear((int)position.x, (int)position.y);
                    oldDirection = movementDirection;
                    movementDirection = Directions.NONE;
                    busyPosition = Vector2.one * -1;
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
                    return;
                }
            }
            else
            {
                StartTerminal();
                CheckGear((int)position.x, (int)position.y);
                oldDirection = movementDirection;
                movementDirection = Directions.NONE;
                busyPosition = Vector2.one * -1;
            }
        }
        else if (code == Codes.TERMINAL)
        //<-----if new position is terminal we don't start movement, we start connection mode to that terminal
        {
            // Unlike the other stops, walking into a terminal plays no sound and binds no gear.
            StartTerminal();
            oldDirection = movementDirection;
            movementDirection = Directions.NONE;
            busyPosition = Vector2.one * -1;
        }
        else if (code == Codes.GEAR)
        //<-----if new position is gear we don't start movement, we activate that gear
        {
            PlayParticles();
            StartTerminal();
            // The gear being walked into is bound through StartGear; the piece itself does not
            // move.
            StartGear((int)position.x + (int)direction.x, (int)position.y + (int)direction.y);
            oldDirection = movementDirection;
            movementDirection = Directions.NONE;
            busyPosition = Vector2.one * -1;
        }
        else if (code == Codes.FASER_SWITCH)
        //<-----if new position is faser switch we don't start movement
        {
            // Laser switches stop the piece quietly, without terminal or gear checks; the switch
            // is toggled from the landing code when a step ends next to it.
            oldDirection = movementDirection;
            movementDirection = Directions.NONE;
            busyPosition = Vector2.one * -1;
        }
        else if (code == Codes.FASER_SIDES)
        //<-----if new position is faser ray we don't start movement
        {
            // A laser side cell plays its own hit sound instead of the collision sound, then stops
            // the piece like a wall.
            MusicManager.instance.PlayFaserHit();
            StartTerminal();
            CheckGear((int)position.x, (int)position.y);
            oldDirection = movementDirection;
            movementDirection = Directions.NONE;
            busyPosition = Vector2.one * -1;
        }
        else
        //<-----if new position is cable or walls, we just itch our head and cancel movement
        {
            PlayParticles();
            StartTerminal();
            CheckGear((int)position.x, (int)position.y);
            oldDirection = movementDirection;
            movementDirection = Directions.NONE;
            busyPosition = Vector2.one * -1;
        }
    }
    /// <summary>
    /// Only plays the collision sound through MusicManager; nothing else happens here.
    /// </summary>
    public void PlayParticles()
    {
        MusicManager.instance.PlayColision();
    }
    void CheckForPossibleMovesMoving(Vector2 direction)
    {
        // Continues a step started by CheckForPossibleMoves toward the same oldPosition-based
        // target and handles the landing; the target cell is not checked again, and only its code
        // at landing time picks the reaction.
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(direction.x + oldPosition.x, oldPosition.y, oldPosition.z + direction.y), speed * Time.deltaTime);
        currentPosition = transform.localPosition;
        if (transform.localPosition == oldPosition + new Vector3((int)direction.x, 0, (int)direction.y))
        {
            // Read before position advances, so this is the code of the cell being entered.
            Codes nextCode = MapFunctions.GetCode(position, direction);
            if (dontSetCode)
            {
                dontSetCode = false;
                // Leaving a preserved cell straight into another yellow duct keeps the shrink, so
                // the piece stays small while passing from duct to duct.
                if (nextCode != Codes.YELLOW_DUCT)
                {
                    transform.localScale = Vector3.one;
                }    
            }
            else
            {
                MapFunctions.SetCode(position, Codes.FLOOR);//<---change two codes. previos will be floor now
            }
            position += direction;//<------set new position
            moving = false;
            MapManager.instance.steps++;
            // Duct cells get no floor light.
            if (nextCode != Codes.PURPLE_DUCT && nextCode != Codes.YELLOW_DUCT)
            {
                StartFloorsLight();
            }
            // Every landing looks for a laser switch next to the new cell and toggles it if this
            // cell is that switch's stand position.
            CheckFaserPosition((int)position.x, (int)position.y);
            if (nextCode == Codes.NO_FLOOR)//<<------if we entered space
            {
                oldDirection = movementDirection;
                movementDirection = Directions.NONE;
                busyPosition = Vector2.one * -1;
                falling = true;
                MapManager.instance.map.players.Remove(this);
            }
            if (nextCode == Codes.TRAP_FLOOR)//<<-----if we entered falling floor
            {
                StartFallingFloor();
                // The trap floor must keep its code, so it is flagged to be preserved when the
                // piece leaves it.
                dontSetCode = true;
            }
            if (nextCode == Codes.PORTAL_DOWN || nextCode == Codes.PORTAL_UP)//<<-----if we entered portal
            {
                StartPortal();
            }
            if (nextCode == Codes.PURPLE_DUCT)
            {
                oldDirection = movementDirection;
                movementDirection = Directions.NONE;
                busyPosition = Vector2.one * -1;
                StartMetroWays();
            }
            if (nextCode == Codes.YELLOW_DUCT)//<-----if we enter yellow duct, we check for duct type in manager
            {
                // Replaces movementDirection with the duct's exit, so the slide continues out of
                // the duct without stopping.
                GetYellowDuctDirection();
                dontSetCode = true;
            }
            if (nextCode == Codes.FASER_SWITCH)
            {
                // position has already advanced, so this looks for a switch one cell further along
                // direction whose stand position is the cell just entered.
                CheckFaser((int)position.x + (int)direction.x, (int)position.y + (int)direction.y, (int)position.x, (int)position.y);
            }
            // Every code outside these exclusions, plain FLOOR included, is overwritten with
            // BATTERY to mark the occupied cell.
            if (nextCode != Codes.NO_FLOOR && nextCode != Codes.PORTAL_UP && nextCode != Codes.PORTAL_DOWN && nextCode != Codes.TRAP_FLOOR && nextCode != Codes.PURPLE_DUCT && nextCode != Codes.YELLOW_DUCT)//<----if its empty floor or battery, we just set code in map to battery 
            {
                MapFunctions.SetCode(position, Codes.BATTERY);
            }
            foreach (PlayerController controller in MapManager.instance.map.players)
            {
                if (controller != this)
                {
                    if (controller.currentGear != null)
                    {
                        controller.currentGear.SwitchTexture(controller, true);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Re-evaluates the cell the piece stands on without moving it: an empty cell starts a fall
    /// unless ignore is set, a trap floor starts collapsing, and plain floor is marked BATTERY.
    /// </summary>
    public void CheckForThingsUnderneath()
    {
        Codes code = MapFunctions.GetCode(position);//<------getting code type
        if (code == Codes.NO_FLOOR || code == Codes.FLOOR || code == Codes.TRAP_FLOOR)
        {
            StartFloorsLight();
            if(code == Codes.NO_FLOOR && !ignore)//<<------if we entered space
            {
                oldDirection = movementDirection;
                movementDirection = Directions.NONE;
                busyPosition = Vector2.one * -1;
                falling = true;
            }
            if (code == Codes.TRAP_FLOOR)//<<-----if we entered falling floor
            {
                StartFallingFloor();
            }
            // Given the outer test, only FLOOR reaches SetCode here.
            if (code != Codes.NO_FLOOR && code != Codes.PORTAL_DOWN && code != Codes.PORTAL_UP && code != Codes.TRAP_FLOOR && code != Codes.PURPLE_DUCT)//<----if its empty floor or battery, we just set code in map to battery 
            {
                MapFunctions.SetCode(position, Codes.BATTERY);
            }
        }
    }
    /// <summary>
    /// Teleports through the first metro at this cell whose facing matches oldDirection, which
    /// callers set to the travel direction just before calling; with no match the piece stays
    /// stopped inside the duct.
    /// </summary>
    void StartMetroWays()
    {
        for (int i = 0; i < MapManager.instance.map.metros.Count; i++)
        {
            if(MapManager.instance.map.metros[i].position == position)
            {
                if(MapManager.instance.map.metros[i].facingDirection == oldDirection)
                {
                    MapManager.instance.map.metros[i].Teletransport(this);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Same as StartMetroWays but ignores the metro's facing, so any metro at this cell takes the
    /// piece.
    /// </summary>
    void StartMetroWaysForced()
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
    /// Returns false, meaning enterable, when a metro at the target faces the travel direction, and
    /// true, meaning blocked, otherwise, including when no metro is there.
    /// </summary>
    bool CheckMetroWays(Vector2 direction)
    {
        for (int i = 0; i < MapManager.instance.map.metros.Count; i++)
        {
            if (MapManager.instance.map.metros[i].position == new Vector2(position.x + direction.x,position.y + direction.y))
            {
                if (MapManager.instance.map.metros[i].facingDirection == movementDirection)
                {
                    return false;
                }
                
            }
        }
        return true;
    }
    /// <summary>
    /// Picks the exit of the yellow duct at the current cell: if oldDirection, the direction used
    /// to enter, equals the first entry, the piece leaves by the first exit, and any other
    /// direction uses the second pair. Rotating ducts also turn the model; the returned value is
    /// always true.
    /// </summary>
    bool GetYellowDuctDirection()
    {
        for (int i = 0; i < MapManager.instance.map.yellowDucts.Count; i++)
        {
            if (MapManager.instance.map.yellowDucts[i].position == position)
            {
                if(MapManager.instance.map.yellowDucts[i].direction1_entry == oldDirection)//<-----if we entered from 1 side we just started to move at 2 side
                {
                    oldDirection = movementDirection;
                    movementDirection = MapManager.instance.map.yellowDucts[i].direction1_exit;
                    if (MapManager.instance.map.yellowDucts[i].rotate)
                    {
                        RotateByYellowDuct(MapManager.instance.map.yellowDucts[i].direction1_entry, MapManager.instance.map.yellowDucts[i].direction1_exit);
                    }
                }
                else//<-----if we entered from 2 side we just started to move at 1 side
                {
                    oldDirection = movementDirection;
                    movementDirection = MapManager.instance.map.yellowDucts[i].direction2_exit;
                    if (MapManager.instance.map.yellowDucts[i].rotate)
                    {
                        RotateByYellowDuct(MapManager.instance.map.yellowDucts[i].direction2_entry, MapManager.instance.map.yellowDucts[i].direction2_exit);
                    }
                }
            }
        }
        return true;
    }
    void RotateByYellowDuct(Directions enter, Directions exit)//<-----we check for all possible combinations and rotate player by ninety degree at certain side
    {
        // Turns the model a quarter turn around y for each of the eight corner turns; e.g.
        // entering UP and leaving LEFT subtracts 90, so a piece at 180 ends at 90 and then faces
        // LEFT. Straight or reversed pairs leave the rotation unchanged.
        float prevRotation = transform.localRotation.eulerAngles.y;
        if (enter == Directions.UP && exit == Directions.LEFT)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, prevRotation - 90, 0));
        }
        if (enter == Directions.UP && exit == Directions.RIGHT)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, prevRotation + 90, 0));
        }

        if (enter == Directions.DOWN && exit == Directions.LEFT)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, prevRotation + 90, 0));
        }
        if (enter == Directions.DOWN && exit == Directions.RIGHT)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, prevRotation - 90, 0));
        }

        if (enter == Directions.LEFT && exit == Directions.UP)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, prevRotation + 90, 0));
        }
        if (enter == Directions.LEFT && exit == Directions.DOWN)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, prevRotation - 90, 0));
        }

        if (enter == Directions.RIGHT && exit == Directions.UP)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, prevRotation - 90, 0));
        }
        if (enter == Directions.RIGHT && exit == Directions.DOWN)
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, prevRotation + 90, 0));
        }
        FixFacingLocation();
    }
    void FixFacingLocation()
    {
        // eulerAngles.y lies in [0,360) and is rounded, so 89.99 counts as 90 and 359.99 as 0.
        // Only 0, 90, 180 and 270 update facingDirection, e.g. 180 gives UP.
        int rotation = Mathf.RoundToInt(transform.localRotation.eulerAngles.y) % 360;
        if (rotation == 180)
        {
            facingDirection = Directions.UP;
        }
        if (rotation == 270)
        {
            facingDirection = Directions.RIGHT;
        }
        if (rotation == 0)
        {
            facingDirection = Directions.DOWN;
        }
        if (rotation == 90)
        {
            facingDirection = Directions.LEFT;
        }
    }
    /// <summary>
    /// Returns false when a duct at the target accepts the travel direction at either entry, hiding
    /// the piece with scale 0 for rotating ducts or shrinking it to 0.8 otherwise; returns true,
    /// meaning blocked, for a wrong direction or when no duct sits there.
    /// </summary>
    bool CheckYellowDuct(Vector2 direction)
    {
        for (int i = 0; i < MapManager.instance.map.yellowDucts.Count; i++)
        {
            if (MapManager.instance.map.yellowDucts[i].position == new Vector2(position.x + direction.x, position.y + direction.y))
            {
                if (MapManager.instance.map.yellowDucts[i].direction1_entry == movementDirection || MapManager.instance.map.yellowDucts[i].direction2_entry == movementDirection)//<-----if we are moving in corrent direction - we just continue movement
                {
                    
                    if (MapManager.instance.map.yellowDucts[i].rotate)//<-----if its rotation type ducts, we scale the cube
                    {
                        transform.localScale = Vector3.zero;
                    }
                    else
                    {
                        transform.localScale = Vector3.one * 0.8f;
                    }
                    return false;
                }
                else//<-----if we are moving in car direction - then we just stop
                {
                    return true;
                }
            }
        }
        return true;
    }
    void StartPortal()
    {
        
    }
    /// <summary>
    /// Binds the gear at the given cell; currentGear takes whatever SwitchTexture returns, and with
    /// several matches the last one in list order wins.
    /// </summary>
    void StartGear(int x, int y)//<-------activating gear when entered
    {
        for (int i = 0; i < MapManager.instance.map.gears.Count; i++)
        {
            if (MapManager.instance.map.gears[i].position == new Vector2(x,y))
            {
                currentGear = MapManager.instance.map.gears[i].SwitchTexture(this, true);
            }
        }
    }
    /// <summary>
    /// Looks at the four cells next to the current position; each adjacent gear is switched on for
    /// this piece, and the last match in list order stays in currentGear.
    /// </summary>
    void CheckGear(int x, int y)//<-------when activated gear we need to make player to point in its direction
    {
        for (int i = 0; i < MapManager.instance.map.gears.Count; i++)
        {
            if (MapManager.instance.map.gears[i].position == new Vector2(position.x + 1, position.y))
            {
                currentGear = MapManager.instance.map.gears[i].SwitchTexture(this, true);
            }
            if (MapManager.instance.map.gears[i].position == new Vector2(position.x - 1, position.y))
            {
                currentGear = MapManager.instance.map.gears[i].SwitchTexture(this, true);
            }
            if (MapManager.instance.map.gears[i].position == new Vector2(position.x, position.y + 1))
            {
                currentGear = MapManager.instance.map.gears[i].SwitchTexture(this, true);
            }
            if (MapManager.instance.map.gears[i].position == new Vector2(position.x, position.y - 1))
            {
                currentGear = MapManager.instance.map.gears[i].SwitchTexture(this, true);
            }
        }
    }
    //================================================================================================================================
    //___CALL METHODS_________________________________________________________________________________________________________________
    //================================================================================================================================
    void StartFloorsLight()
    {
        // Starts the colour change on every floor tile at the current cell.
        for (int j = 0; j < MapManager.instance.map.floors.Count; j++)
        {
            if (MapManager.instance.map.floors[j].position == position)
            {
                MapManager.instance.map.floors[j].SetColorChangeActive();
            }
        }
    }
    void StartFallingFloor()
    {
        // Starts the collapse of every falling floor at the current cell, passing this piece.
        for (int j = 0; j < MapManager.instance.map.fallingFloors.Count; j++)
        {
            if (MapManager.instance.map.fallingFloors[j].position == position)
            {
                MapManager.instance.map.fallingFloors[j].StartFalling(this, null);
            }
        }
    }
    void StartTerminal()
    {
        // Asks every terminal in the map to run its win check with this piece.
        for (int i = 0; i < MapManager.instance.map.terminals.Count; i++)
        {
            MapManager.instance.map.terminals[i].CheckIfWon(this);
        }
    }
    void StartEnergyBlock(int x, int y)
    {
        // Hands the current movementDirection to the energy block at the given cell as its
        // requested direction.
        for (int i = 0; i < MapManager.instance.map.energyBlocks.Count; i++)
        {
            if (MapManager.instance.map.energyBlocks[i].position == new Vector2(x, y))
            {
                MapManager.instance.map.energyBlocks[i].tryDirection = movementDirection;
            }
        }
    }
    void CheckFaserPosition(int x, int y)
    {
        // For each switch lying right next to the current cell, calls CheckFaser with that
        // neighbour as the switch cell and the current cell as the stand cell; x and y are passed
        // the current position.
        for (int i = 0; i < MapManager.instance.map.faserSwitch.Count; i++)
        {
            if (MapManager.instance.map.faserSwitch[i].position == new Vector2(position.x + 1, position.y))
            {
                CheckFaser(x + 1, y, x, y);
            }
            if (MapManager.instance.map.faserSwitch[i].position == new Vector2(position.x - 1, position.y))
            {
                CheckFaser(x - 1, y, x, y);
            }
            if (MapManager.instance.map.faserSwitch[i].position == new Vector2(position.x, position.y + 1))
            {
                CheckFaser(x, y + 1, x, y);
            }
            if (MapManager.instance.map.faserSwitch[i].position == new Vector2(position.x, position.y - 1))
            {
                CheckFaser(x, y - 1, x, y);
            }
        }
    }
    void CheckFaser(int x, int y, int x1, int y1)
    {
        // Toggles the laser state through the switch at (x, y) whose stand position is (x1, y1).
        // If that switch is on, every ray, switch and laser wall goes off and every FASER_SIDES
        // cell on the map becomes FLOOR; otherwise everything goes on and the switch's own x, y
        // cell becomes FASER_SIDES.
        for (int i = 0; i < MapManager.instance.map.faserSwitch.Count; i++)
        {
            if (MapManager.instance.map.faserSwitch[i].position == new Vector2(x, y) && MapManager.instance.map.faserSwitch[i].switchPosition == new Vector2(x1, y1))
            {
                if(MapManager.instance.map.faserSwitch[i].on)
                {
                    foreach (RaysControl fa in MapManager.instance.map.fasers)
                    {
                        fa.GoOff();
                    }
                    // Scans the whole grid from (0,0) to size minus one in each axis; a 10 by 8
                    // map means 80 code reads.
                    for (int j = 0; j < MapManager.instance.map.size.x; j++)
                    {
                        for (int k = 0; k < MapManager.instance.map.size.y; k++)
                        {
                            if (MapFunctions.GetCode(j, k) == Codes.FASER_SIDES)
                            {
                                foreach (FaserControl f in MapManager.instance.map.faserSwitch)
                                {
                                    f.x = j;
                                    f.y = k;
                                    f.GoOff();
                                }
                                foreach (FaserWallControl w in MapManager.instance.map.faserWalls)
                                {
                                    w.GoOff();
                                }
                                MapFunctions.SetCode(j, k, Codes.FLOOR);
                            }
                        }
                    }
                    
                }
                else
                {
                    foreach (FaserControl f in MapManager.instance.map.faserSwitch)
                    {
                        f.GoOn();
                    }
                    foreach (FaserWallControl w in MapManager.instance.map.faserWalls)
                    {
                        w.GoOn();
                    }
                    foreach (RaysControl fa in MapManager.instance.map.fasers)
                    {
                        fa.GoOn(false);
                    }
                    // This FASER_SIDES cell is what later stops pieces with the hit sound and is
                    // preserved while a piece stands on it.
                    MapFunctions.SetCode(MapManager.instance.map.faserSwitch[i].x, MapManager.instance.map.faserSwitch[i].y, Codes.FASER_SIDES);
                }
            }
        }
    }
}
