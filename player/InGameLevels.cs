// The levels that ship with the player: small images in the colour table of
// MapFunctions.GetCodesByColor (player/Levels/levelN.png, copied next to the program), and the
// FaseInfo of each, which FaseControl.fases holds. Maps below: top row first, as in the image;
// x grows to the right and y upwards, (0,0) is the bottom-left cell.
//   .  void        F  floor       #  cable (wall)    E  energy block    ^  trap floor
//   Bcd battery, Tcd terminal (colour b/r; facing U/R/D/L, a terminal's facing is the side its
//   front cell is on)    Gcw/Gccw gear    P  purple duct    Y  yellow duct
//   S  laser switch      L  laser sides (ray between two laser walls)
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static partial class InGameScene
{
    /// <summary>
    /// One shipped level: its image, map type, start watts, unlocks, and its own foreground.
    /// </summary>
    class Level
    {
        public string image;
        public int type;
        public int startWatts;
        public int[] unlocks;
        public bool foreground;
    }

    static readonly Level[] Levels =
    {
        // 1: "Down" wins (2 steps: 3 PP); "Up" falls off the board.
        //   #    #    .    .    .    #
        //   #    F    BbD  F    #    #
        //   .    F    F    F    .    #
        //   #    F    F    F    .    .
        //   #    #    TbU  #    .    .
        new Level { image = "level1.png", type = 1, startWatts = 10, unlocks = new[] { 2, 3 } },

        // 2: two colours over swapped terminals. "Down" sends both to the wrong colour (red
        // lights). Swipes win: red up, red right, blue up, blue right, blue down, red left, red down.
        //   .    #    .    #    .    .
        //   #    F    F    F    F    #
        //   .    BbD  .    BrD  .    .
        //   .    F    .    F    .    .
        //   .    F    .    F    .    .
        //   .    TrU  .    TbU  .    .
        new Level { image = "level2.png", type = 1, startWatts = 25, unlocks = new int[0] },

        // 3: push the energy block to the cable (Left), Left again, Down over the trap floor.
        //   .    .    .    .    .    .
        //   #    F    F    E    F    BbD
        //   .    .    ^    .    .    .
        //   .    .    F    .    .    .
        //   .    .    TbU  .    .    .
        new Level { image = "level3.png", type = 1, startWatts = 20, unlocks = new int[0] },

        // 4: tap the clockwise gear, Down, Left, tap the counter-clockwise gear, Left, Down.
        //   .    #    .    #    #    #    .
        //   #    #    #    .    .    BbD  F
        //   .    #    .    .    .    GcwU F
        //   #    F    F    F    .    .    F
        //   .    F    GccwR F   F    F    F
        //   .    TbU  .    .    .    .    #
        new Level { image = "level4.png", type = 2, startWatts = 30, unlocks = new int[0] },

        // 5: Down: through the purple ducts and the yellow duct (which turns the piece); Down; Left.
        //   .    BbD  .    .    .    .    .    .
        //   .    F    .    .    .    Y    F    #
        //   .    F    .    .    .    F    F    .
        //   .    PU   .    .    .    PU   F    .
        //   .    PU   .    .    .    PU   F    .
        //   .    TbR  F    F    F    F    F    #
        //   .    .    .    .    .    .    #    .
        new Level { image = "level5.png", type = 2, startWatts = 40, unlocks = new int[0] },

        // 6 (starts behind a foreground): the laser stops "Down"; Left passes the switch's cell
        // and turns the laser off; Right; Down. The last level: it unlocks 156, the map's
        // "coming soon" button, so LoadNextFase goes back to the map.
        //   .    .    .    #    .
        //   #    F    F    BbD  #
        //   .    SU   .    F    .
        //   .    .    L    L    L
        //   .    .    .    F    .
        //   .    .    .    F    .
        //   .    .    .    TbU  .
        new Level { image = "level6.png", type = 2, startWatts = 15, unlocks = new[] { 156 }, foreground = true },
    };

    static GameObject[] backgrounds;
    static GameObject levelForeground;

    /// <summary>
    /// The backgrounds (one per map type) and the level foreground, registered once as prefabs.
    /// </summary>
    static void RegisterBackdrops()
    {
        if (backgrounds != null) { return; }
        backgrounds = new GameObject[MapTypes.Length];
        for (int i = 0; i < MapTypes.Length; i++)
        {
            string name = "Background" + MapTypes[i];
            backgrounds[i] = EngineHost.Prefab("InGameBack&Fore/" + name, () => Background(name));
        }
        // "Introducing: Faser. Tap to start".
        levelForeground = EngineHost.Prefab("InGameBack&Fore/ForegroundFaser", () => Foreground("ForegroundFaser", 97, 103, 96));
    }

    /// <summary>
    /// FaseControl.fases: index = level number; entry 0 is a placeholder (a copy of level 1's
    /// info), levels 1..6 follow. The level images are read from the Levels folder next to the
    /// program.
    /// </summary>
    public static List<FaseInfo> Fases()
    {
        RegisterBackdrops();
        List<FaseInfo> fases = new List<FaseInfo>();
        fases.Add(MakeFase(Levels[0]));
        foreach (Level level in Levels)
        {
            fases.Add(MakeFase(level));
        }
        return fases;
    }

    static FaseInfo MakeFase(Level level)
    {
        Texture2D texture = new Texture2D(2, 2);
        string path = Path.Combine(AppContext.BaseDirectory, "Levels", level.image);
        if (!texture.LoadImage(File.ReadAllBytes(path)))
        {
            throw new InvalidDataException("level image not readable: " + path);
        }
        texture.name = level.image;

        FaseInfo fase = new FaseInfo();
        fase.maps = new List<MapInfo> { new MapInfo { texture = texture, type = level.type, starter = true } };
        fase.startWatts = level.startWatts;
        fase.unlocks = new List<int>(level.unlocks);
        fase.background = backgrounds[Array.IndexOf(MapTypes, level.type)];
        fase.foreground = level.foreground ? levelForeground : null;
        return fase;
    }
}
