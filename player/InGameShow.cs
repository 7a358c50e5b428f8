// `show` in the InGame scene: the board as the game holds it (MapManager's maps: the cell codes and
// every piece with its cell and facing), and the level's watts and steps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using RenreVex.MapRelatedFunctions;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class InGameScene
{
    /// <summary>
    /// Builds a plain-text report of the InGame scene: a header with level, watts, steps and flags,
    /// the sound line, then for each of MapManager's maps two grids (cell codes and pieces)
    /// followed by one line per piece, wall, floor and device. Describe does all the work and
    /// returns the text, while Show only writes it to the console. SoundLine is public so the sound
    /// line can also be printed outside this scene. DescribeMap fills two string[,] arrays indexed
    /// [x,y], overlays piece symbols with Put, which rounds positions and drops any outside the
    /// map, and Grid prints them top row first.
    /// </summary>
    static readonly string[] ColourNames = { "?", "blue", "red", "purple", "yellow", "green" };
    /// <summary>
    /// Indexed by a piece or terminal type clamped to 0..5, so a negative type prints '?' and a
    /// type above 5 prints 'g'. ColourName instead prints "type N" for out-of-range types.
    /// </summary>
    static readonly string ColourLetters = "?brpyg";

    /// <summary>
    /// Prints the board, its pieces and the watts/steps; prints nothing outside the InGame scene.
    /// </summary>
    public static void Show()
    {
        // Describe returns an empty string outside the InGame scene, so nothing is written then.
        Console.Write(Describe());
    }

    /// <summary>
    /// The text Show prints ("" outside the InGame scene).
    /// </summary>
    public static string Describe()
    {
        // Both the scene name and a live MapManager are required; if either check fails, nothing
        // is built.
        if (SceneManager.GetActiveScene().name != "InGame" || MapManager.instance == null) { return ""; }
        StringBuilder s = new StringBuilder();
        MapManager manager = MapManager.instance;

        // Can go negative: watts 10 and steps 12 give left -2.
        int left = manager.watts - manager.steps;
        // Invariant culture keeps the numbers the same on any machine locale; input shows "on"
        // only when a GameController exists and is active.
        s.AppendFormat(CultureInfo.InvariantCulture,
            "level {0}: watts {1}, steps {2}, left {3}, won {4}, lost {5}, paused {6}, input {7}, buy mode {8}\n",
            FaseControl.curFase, manager.watts, manager.steps, left, YesNo(manager.win), YesNo(manager.loose),
            YesNo(manager.paused), GameController.instance != null && GameController.instance.active ? "on" : "off",
            YesNo(GameController.instance != null && GameController.instance.buyMode));
        if (manager.win)
        {
            s.AppendFormat("result: {0} W left, {1} PP made\n", left, manager.PPsMade);
        }
        DescribeSound(s);
        // With no maps, the header and sound line are still returned before the early exit.
        if (manager.maps == null || manager.maps.Count == 0)
        {
            s.Append("board: not mounted yet\n");
            return s.ToString();
        }
        for (int m = 0; m < manager.maps.Count; m++)
        {
            DescribeMap(s, manager.maps[m], m);
        }
        return s.ToString();
    }

    static void DescribeMap(StringBuilder s, Info map, int index)
    {
        // A map counts as hidden when its holder is missing or inactive in the hierarchy.
        bool shown = map.mapsHolder != null && map.mapsHolder.activeInHierarchy;
        // The type comes from the level's map list at the same index, and is 0 when there is no
        // level or the index is past that list.
        int type = FaseControl.fase != null && index < FaseControl.fase.maps.Count ? FaseControl.fase.maps[index].type : 0;
        s.AppendFormat("map {0} (type {1}, {2}x{3}){4}{5}\n", index, type, map.size.x, map.size.y,
            map == MapManager.instance.map ? ", current" : "", shown ? "" : ", hidden");

        // Every live piece of this map, also those that fell (they leave the map's lists).
        List<PlayerController> players = Pieces<PlayerController>(map);
        List<BlockController> blocks = Pieces<BlockController>(map);

        // Both grids are indexed [x, y], x the column and y the row.
        string[,] codes = new string[map.size.x, map.size.y];
        string[,] pieces = new string[map.size.x, map.size.y];
        for (int x = 0; x < map.size.x; x++)
        {
            for (int y = 0; y < map.size.y; y++)
            {
                codes[x, y] = CodeSymbol(MapFunctions.GetCode(x, y, map));
                // Battery and energy-block cells start as plain floor because those pieces move;
                // they are redrawn from their live positions below, so a start cell does not keep
                // showing a piece that has left it.
                pieces[x, y] = codes[x, y] == "B" || codes[x, y] == "E" ? "F" : codes[x, y];
            }
        }
        foreach (FloorControl floor in map.floors)
        {
            // Only cells still showing "F" become "*", so a lit floor never replaces another
            // symbol, while the pieces drawn afterwards can replace it.
            if (floor != null && Lit(floor) && InGrid(map, floor.position) && pieces[(int)floor.position.x, (int)floor.position.y] == "F")
            {
                pieces[(int)floor.position.x, (int)floor.position.y] = "*";
            }
        }
        foreach (TerminalControl t in map.terminals)
        {
            // Terminals are drawn on their own cell, not on the front cell held in position.
            Vector2 cell = TerminalCell(t);
            Put(pieces, map, cell, "T" + ColourLetters[Math.Clamp(t.type, 0, 5)]);
        }
        // Put order sets precedence in a shared cell: later symbols overwrite earlier ones, and
        // batteries come last.
        foreach (GearControl g in map.gears) { Put(pieces, map, g.position, "G" + Arrow(g.facing)); }
        foreach (MetroWayControl d in map.metros) { Put(pieces, map, d.position, "P" + Arrow(d.direction)); }
        foreach (FaserControl f in map.faserSwitch) { Put(pieces, map, f.position, f.on ? "S" : "s"); }
        foreach (RaysControl r in map.fasers) { Put(pieces, map, r.position, r.on ? "L" : "l"); }
        // Falling blocks are left off the grid but are still listed below.
        foreach (BlockController b in blocks) { if (!b.falling) { Put(pieces, map, b.position, "E"); } }
        foreach (PlayerController p in players)
        {
            // A blue battery (type 1) facing UP is drawn as "b^".
            if (!p.falling && !p.dead) { Put(pieces, map, p.position, ColourLetters[Math.Clamp(p.type, 0, 5)] + Arrow(p.facingDirection)); }
        }

        s.Append("codes (top row first):\n");
        Grid(s, codes, map);
        s.Append("pieces (top row first; * lit floor, b/r battery with facing, T terminal, G gear, P purple duct, S laser switch, L laser, E energy block):\n");
        Grid(s, pieces, map);

        foreach (PlayerController p in players)
        {
            // Being in a terminal is reported ahead of dead or falling.
            string state = p.inTerminal ? ", in terminal" : p.dead ? ", fell off the board" : p.falling ? ", falling" : "";
            s.AppendFormat("battery {0} {1} at {2} facing {3}, moving {4}{5}{6}\n", p.playerNumber, ColourName(p.type),
                Cell(p.position), p.facingDirection, p.movementDirection, MaskState(p), state);
        }
        List<string> walls = new List<string>();
        // Walls are read from the holder's child named "walls"; a wall with children is named
        // after its first child, minus the "Model: " prefix.
        Transform wallsHolder = map.mapsHolder != null ? map.mapsHolder.transform.Find("walls") : null;
        for (int i = 0; wallsHolder != null && i < wallsHolder.childCount; i++)
        {
            Transform wall = wallsHolder.GetChild(i);
            string kind = wall.childCount > 0 ? wall.GetChild(0).gameObject.name.Replace("Model: ", "") : wall.gameObject.name;
            // The board lies on the x-z plane, so the wall's local z becomes the cell's y.
            walls.Add(kind + " " + Cell(new Vector2(wall.localPosition.x, wall.localPosition.z)));
        }
        if (walls.Count > 0) { s.Append("walls: ").Append(string.Join(", ", walls)).Append('\n'); }
        // Each kind restarts its count at 0; blocks follow the name order from Pieces, and the
        // other kinds follow the map's own lists.
        int n = 0;
        foreach (BlockController b in blocks)
        {
            s.AppendFormat("energy block {0} at {1}, moving {2}{3}\n", n++, Cell(b.position), b.movementDirection, b.falling ? ", falling" : "");
        }
        n = 0;
        foreach (TerminalControl t in map.terminals)
        {
            // Only connected values 1 and 2 have names; any other value reads as waiting.
            string state = t.connected == 1 ? "connected (green)" : t.connected == 2 ? "wrong colour (red)" : "waiting";
            s.AppendFormat("terminal {0} {1} at {2}, front {3}, piece must face {4}: {5}\n", n++, ColourName(t.type),
                Cell(TerminalCell(t)), Cell(t.position), t.direction, state);
        }
        n = 0;
        foreach (GearControl g in map.gears)
        {
            // The front cell is position minus delta.
            s.AppendFormat("gear {0} {1} at {2} facing {3} (front {4}), top {5}\n", n++, g.clockwise ? "clockwise" : "counter-clockwise",
                Cell(g.position), g.facing, Cell(g.position - g.delta), g.topOn != null && g.topOn.activeSelf ? "on" : "off");
        }
        n = 0;
        foreach (FallingFloorControl f in map.fallingFloors)
        {
            // A dropped floor wins over a positive acumCode.
            string state = f.activeFall ? "dropped" : f.acumCode > 0 ? "about to drop" : "waiting";
            s.AppendFormat("trap floor {0} at {1}: {2}\n", n++, Cell(f.position), state);
        }
        n = 0;
        foreach (MetroWayControl d in map.metros)
        {
            s.AppendFormat("purple duct {0} at {1}: entered moving {2}, leaves moving {3}\n", n++, Cell(d.position), d.facingDirection, d.direction);
        }
        n = 0;
        foreach (YellowDuctControl d in map.yellowDucts)
        {
            s.AppendFormat("yellow duct {0} at {1}: in {2} -> out {3}, in {4} -> out {5}{6}\n", n++, Cell(d.position),
                d.direction1_entry, d.direction1_exit, d.direction2_entry, d.direction2_exit, d.rotate ? ", turns the piece" : "");
        }
        n = 0;
        foreach (RaysControl r in map.fasers)
        {
            s.AppendFormat("laser {0} at {1}: {2}\n", n++, Cell(r.position), r.on ? "on" : "off");
        }
        n = 0;
        foreach (FaserControl f in map.faserSwitch)
        {
            s.AppendFormat("laser switch {0} at {1}, switched from {2}: {3}\n", n++, Cell(f.position), Cell(f.switchPosition), f.on ? "on" : "off");
        }

        // Floors a piece lit (cycling or fading); after a win every other floor lights up too.
        List<string> lit = new List<string>();
        // Floors that ended without being active were lit by the win; Lit is also true for them,
        // so the else-if keeps them out of the lit list and only counts them.
        int ended = 0;
        foreach (FloorControl f in map.floors)
        {
            if (f == null) { continue; }
            if (f.properties.ended && !f.properties.active) { ended++; }
            else if (Lit(f)) { lit.Add(Cell(f.position) + " " + FloorState(f) + " " + FloorColour(f)); }
        }
        // The total is map.floors.Count, which includes any null entries skipped above.
        s.AppendFormat("floors {0}: lit by pieces {1}{2}{3}\n", map.floors.Count, lit.Count,
            lit.Count > 0 ? " (" + string.Join(", ", lit) + ")" : "", ended > 0 ? ", lit by the win " + ended : "");
    }

    /// <summary>
    /// The music playing and the sound effects played so far (a source keeps playing until
    /// stopped; the stand-in's clips never end), with the volumes from the save.
    /// </summary>
    static void DescribeSound(StringBuilder s)
    {
        s.Append(SoundLine());
    }

    /// <summary>
    /// The "sound: ..." line of `show` (any scene; "" before the music manager exists).
    /// </summary>
    public static string SoundLine()
    {
        StringBuilder s = new StringBuilder();
        MusicManager music = MusicManager.instance;
        // Gives an empty string until both MusicManager and the save exist.
        if (music == null || SaveManager.save == null) { return ""; }
        // music2 is checked first, so if both sources play this reads "game music".
        string playing = music.music2.isPlaying ? "game music" : music.music1.isPlaying ? "menu music" : "none";
        List<string> played = new List<string>();
        // Every public AudioSource field of MusicManager other than the two music sources counts
        // as a sound effect and is listed by field name while it is playing.
        foreach (var field in typeof(MusicManager).GetFields())
        {
            if (field.FieldType == typeof(AudioSource) && field.Name != "music1" && field.Name != "music2")
            {
                AudioSource source = (AudioSource)field.GetValue(music);
                if (source != null && source.isPlaying) { played.Add(field.Name); }
            }
        }
        // The music volume is read from music2 and the effects volume from the swipe source.
        s.AppendFormat(CultureInfo.InvariantCulture, "sound: music {0} (on {1}, volume {2}), sound effects {3} (volume {4}){5}\n",
            playing, YesNo(SaveManager.save.musicOn), music.music2.volume, SaveManager.save.SFXOn ? "on" : "off",
            music.swipe.volume, played.Count > 0 ? ", played: " + string.Join(" ", played) : "");
        return s.ToString();
    }

    static string MaskState(PlayerController p)
    {
        // A missing or disabled mask renderer reads as hidden; an enabled one with no sprite reads
        // as no mask chosen.
        if (p.mask == null || !p.mask.enabled) { return ", mask hidden"; }
        return p.mask.sprite != null ? ", mask " + p.mask.sprite.name : ", no mask chosen";
    }

    /// <summary>
    /// Scans every engine object, so pieces that have left the map's lists are still found while
    /// they sit under the holder. Ordinal sorting by name keeps the output order fixed whatever
    /// order AllObjects returns.
    /// </summary>
    static List<T> Pieces<T>(Info map) where T : Component
    {
        List<T> list = new List<T>();
        if (map.mapsHolder == null) { return list; }
        foreach (GameObject go in EngineHost.AllObjects())
        {
            T piece = go.GetComponent<T>();
            if (piece != null && Under(go.transform, map.mapsHolder.transform)) { list.Add(piece); }
        }
        return list.OrderBy(p => p.name, StringComparer.Ordinal).ToList();
    }

    static bool Under(Transform t, Transform root)
    {
        // The walk starts at t itself, so the root counts as being under itself.
        for (Transform p = t; p != null; p = p.parent)
        {
            if (p == root) { return true; }
        }
        return false;
    }

    /// <summary>
    /// A terminal's own cell: its front cell (position) minus the way it faces out.
    /// </summary>
    static Vector2 TerminalCell(TerminalControl t)
    {
        // Steps one cell from position in the terminal's direction: position (3,4) facing LEFT
        // gives (2,4). Any other direction returns position unchanged.
        switch (t.direction)
        {
            case Directions.DOWN: return t.position + new Vector2(0, -1);
            case Directions.UP: return t.position + new Vector2(0, 1);
            case Directions.LEFT: return t.position + new Vector2(-1, 0);
            case Directions.RIGHT: return t.position + new Vector2(1, 0);
        }
        return t.position;
    }

    static bool Lit(FloorControl f)
    {
        // Any one of the four flags counts as lit.
        return f.properties.active || f.properties.fading || f.properties.endingFading || f.properties.ended;
    }

    static string FloorState(FloorControl f)
    {
        // Checked in order active, ended, fading; only endingFading is left for "fading out".
        if (f.properties.active) { return "lit"; }
        if (f.properties.ended) { return "win"; }
        if (f.properties.fading) { return "fading"; }
        return "fading out";
    }

    static string FloorColour(FloorControl f)
    {
        MeshRenderer rend = f.GetComponent<MeshRenderer>();
        if (rend == null) { return ""; }
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        rend.GetPropertyBlock(block);
        // Reads _Color from the renderer's property block and converts it to 0-255 channels, so
        // pure red prints #FF0000.
        Color32 c = block.GetColor("_Color");
        return string.Format("#{0:X2}{1:X2}{2:X2}", c.r, c.g, c.b);
    }

    static void Put(string[,] grid, Info map, Vector2 cell, string symbol)
    {
        // Math.Round rounds halves to even, so 2.5 falls in cell 2 and 3.5 in cell 4.
        if (InGrid(map, cell)) { grid[(int)Math.Round(cell.x), (int)Math.Round(cell.y)] = symbol; }
    }

    static bool InGrid(Info map, Vector2 cell)
    {
        int x = (int)Math.Round(cell.x), y = (int)Math.Round(cell.y);
        return x >= 0 && y >= 0 && x < map.size.x && y < map.size.y;
    }

    static void Grid(StringBuilder s, string[,] grid, Info map)
    {
        // Rows run from the top y down to 0, so up on the board is up in the text; each cell is
        // padded to 3 characters to keep the columns aligned.
        for (int y = map.size.y - 1; y >= 0; y--)
        {
            s.AppendFormat("  y{0,-2}", y);
            for (int x = 0; x < map.size.x; x++) { s.Append(' ').Append(grid[x, y].PadRight(3)); }
            s.Append('\n');
        }
        s.Append("     ");
        // Column labels sit under the grid, offset by the same width as the "  y" row labels.
        for (int x = 0; x < map.size.x; x++) { s.Append(' ').Append(("x" + x).PadRight(3)); }
        s.Append('\n');
    }

    static string CodeSymbol(Codes code)
    {
        switch (code)
        {
            case Codes.NONE: return "?";
            case Codes.VOID: return ".";
            case Codes.FLOOR: return "F";
            case Codes.CABLE: return "#";
            case Codes.ENERGY_BLOCK: return "E";
            case Codes.TRAP_FLOOR: return "^";
            case Codes.PURPLE_DUCT: return "P";
            case Codes.YELLOW_DUCT: return "Y";
            case Codes.BATTERY: return "B";
            case Codes.TERMINAL: return "T";
            case Codes.GEAR: return "G";
            case Codes.FASER_SWITCH: return "S";
            case Codes.FASER_WALL: return "W";
            case Codes.FASER_SIDES: return "L";
        }
        // An unlisted code prints its enum name, which can be wider than 3 characters and push
        // that row out of line.
        return code.ToString();
    }

    static string Arrow(Directions d)
    {
        switch (d)
        {
            case Directions.UP: return "^";
            case Directions.RIGHT: return ">";
            case Directions.DOWN: return "v";
            case Directions.LEFT: return "<";
        }
        // Any other direction gives an empty arrow, so the piece shows only its letter.
        return "";
    }

    static string Cell(Vector2 v)
    {
        // Rounds to 2 decimals with an invariant decimal point: (1.004, 2.5) prints "(1,2.5)".
        return string.Format(CultureInfo.InvariantCulture, "({0},{1})", Math.Round(v.x, 2), Math.Round(v.y, 2));
    }

    static string ColourName(int type)
    {
        return type >= 0 && type < ColourNames.Length ? ColourNames[type] : "type " + type;
    }

    static string YesNo(bool b)
    {
        return b ? "yes" : "no";
    }
}
