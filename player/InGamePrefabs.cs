// The prefabs the in-game code loads from Resources (MapFunctions, MapManager): the holders, the
// board pieces for each map type ("Elements/{type}/..."), the level backgrounds and foregrounds.
// Each has the components and children the scripts look up; the art is blank (empty renderers).
using RenreVex.MapRelatedFunctions;
using UnityEngine;
using UnityEngine.UI;

public static partial class InGameScene
{
    /// <summary>
    /// The map types the levels use ("Elements/{type}/..."); every piece exists for each of them.
    /// </summary>
    static readonly int[] MapTypes = { 1, 2 };

    static void RegisterPrefabs()
    {
        // Empty holders: the shared root of all maps, and the holders of each kind of piece.
        EngineHost.Prefab("DynamicObjects", () => new GameObject("DynamicObjects"));
        // One map's holder; it tilts toward the pieces while it is the current map.
        EngineHost.Prefab("Map", () =>
        {
            GameObject map = new GameObject("Map");
            MapMovement movement = map.AddComponent<MapMovement>();
            movement.ignore = true;
            return map;
        });

        foreach (int type in MapTypes)
        {
            string dir = "Elements/" + type + "/";
            EngineHost.Prefab(dir + "Floor", () => Floor("Floor", false));
            EngineHost.Prefab(dir + "Floor-Curved", () => Floor("Floor-Curved", false));
            EngineHost.Prefab(dir + "Falling Floor", () => Floor("Falling Floor", true));
            foreach (string wall in new[] { "0", "1", "2a", "2b", "3", "4" })
            {
                string name = "Wall " + wall;
                EngineHost.Prefab(dir + name, () => Model(name));
            }
            for (int colour = 1; colour <= 5; colour++)
            {
                int c = colour;
                EngineHost.Prefab(dir + "Battery " + c, () => Battery(c));
                EngineHost.Prefab(dir + "Terminal " + c, () => Terminal(c));
            }
            EngineHost.Prefab(dir + "Terminal Lights", TerminalLight);
            EngineHost.Prefab(dir + "Gear CW", () => Gear(true));
            EngineHost.Prefab(dir + "Gear CCW", () => Gear(false));
            EngineHost.Prefab(dir + "EnergyBlock", EnergyBlock);
            EngineHost.Prefab(dir + "Arrow", () => Model("Arrow"));
            EngineHost.Prefab(dir + "EnergyBlockGlow", () => Model("EnergyBlockGlow"));
            foreach (string duct in new[] { "0", "1", "2a", "2b" })
            {
                string name = "Yellow Duct " + duct;
                EngineHost.Prefab(dir + name, () => YellowDuct(name));
            }
            EngineHost.Prefab(dir + "MetroWay Entry", MetroEntry);
            EngineHost.Prefab(dir + "MetroWay Down", () => Model("MetroWay Down"));
            EngineHost.Prefab(dir + "Faser Switch", FaserSwitch);
            EngineHost.Prefab(dir + "Faser Wall", FaserWall);
            EngineHost.Prefab(dir + "Rays", Rays);
        }

        // Shown over the board after three losses in a row; closed by its button
        // (UIFunctions.SetGameStartFromForeground).
        EngineHost.Prefab("InGameBack&Fore/TutorialEnergyBlock", () => Foreground("TutorialEnergyBlock", 190, 191, 206));
    }

    #region Pieces

    /// <summary>
    /// A root with one blank model child, for the pieces that carry no script of their own.
    /// </summary>
    static GameObject Model(string name)
    {
        GameObject root = new GameObject(name);
        // The model keeps the prefab's name, so the piece's kind stays readable once placed.
        Child("Model: " + name, root).AddComponent<MeshRenderer>();
        return root;
    }

    static GameObject Child(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        if (!active) { go.SetActive(false); }
        return go;
    }

    /// <summary>
    /// A floor tile: the tile child carries the FloorControl (found with GetComponentInChildren);
    /// a trap tile's also carries the FallingFloorControl, which destroys the tile's parent when it
    /// has shrunk away.
    /// </summary>
    static GameObject Floor(string name, bool trap)
    {
        GameObject root = new GameObject(name);
        GameObject tile = Child("Tile", root);
        tile.AddComponent<MeshRenderer>();
        FloorControl floor = tile.AddComponent<FloorControl>();
        floor.speed = new ColorSpeed { H = 0.25f, S = 0.5f, V = 0.5f };
        floor.properties.trapFloor = trap;
        if (trap)
        {
            FallingFloorControl falling = tile.AddComponent<FallingFloorControl>();
            falling.speed = 12;
            falling.floorControl = floor;
        }
        return root;
    }

    /// <summary>
    /// A battery (the pieces the player moves): body and top renderers that blink, and the mask.
    /// </summary>
    static GameObject Battery(int colour)
    {
        GameObject root = new GameObject("Battery " + colour);
        PlayerController player = root.AddComponent<PlayerController>();
        player.rend1 = Child("Body", root).AddComponent<MeshRenderer>();
        player.rend2 = Child("Top", root).AddComponent<MeshRenderer>();
        player.mask = Child("Mask", root).AddComponent<SpriteRenderer>();
        player.type = colour;
        player.speed = 5;
        player.targetSpeed = 5;
        player.busyPosition = Vector2.one * -1;
        return root;
    }

    static GameObject Terminal(int colour)
    {
        GameObject root = Model("Terminal " + colour);
        TerminalControl terminal = root.AddComponent<TerminalControl>();
        terminal.type = colour;
        return root;
    }

    static GameObject TerminalLight()
    {
        GameObject root = new GameObject("Terminal Lights");
        TerminalLightControl light = root.AddComponent<TerminalLightControl>();
        light.rend = Child("Light", root).AddComponent<MeshRenderer>();
        return root;
    }

    /// <summary>
    /// A gear: its top shows off or on (lit when the piece in front can be turned) with an arrow.
    /// </summary>
    static GameObject Gear(bool clockwise)
    {
        GameObject root = Model(clockwise ? "Gear CW" : "Gear CCW");
        GearControl gear = root.AddComponent<GearControl>();
        gear.clockwise = clockwise;
        gear.speed = 180;
        gear.topOff = Child("TopOff", root);
        gear.topOn = Child("TopOn", root, false);
        gear.arrow = Child("Arrow", root, false);
        return root;
    }

    static GameObject EnergyBlock()
    {
        GameObject root = Model("EnergyBlock");
        BlockController block = root.AddComponent<BlockController>();
        block.speed = 5;
        block.targetSpeed = 5;
        block.busyPosition = Vector2.one * -1;
        return root;
    }

    static GameObject YellowDuct(string name)
    {
        GameObject root = Model(name);
        root.AddComponent<YellowDuctControl>();
        return root;
    }

    static GameObject MetroEntry()
    {
        GameObject root = Model("MetroWay Entry");
        root.AddComponent<MetroWayControl>();
        return root;
    }

    static GameObject FaserSwitch()
    {
        GameObject root = Model("Faser Switch");
        FaserControl faser = root.AddComponent<FaserControl>();
        faser.light1 = Child("Light1", root).AddComponent<MeshRenderer>();
        faser.light2 = Child("Light2", root).AddComponent<MeshRenderer>();
        faser.light3 = Child("Light3", root).AddComponent<MeshRenderer>();
        return root;
    }

    static GameObject FaserWall()
    {
        GameObject root = Model("Faser Wall");
        FaserWallControl wall = root.AddComponent<FaserWallControl>();
        wall.light1 = Child("Light1", root).AddComponent<MeshRenderer>();
        wall.light2 = Child("Light2", root).AddComponent<MeshRenderer>();
        return root;
    }

    /// <summary>
    /// The laser barrier between two faser walls: three rays and three wall glows it switches.
    /// </summary>
    static GameObject Rays()
    {
        GameObject root = new GameObject("Rays");
        RaysControl rays = root.AddComponent<RaysControl>();
        rays.anim = root.AddComponent<Animator>();
        rays.ray1 = Child("Ray1", root);
        rays.ray2 = Child("Ray2", root);
        rays.ray3 = Child("Ray3", root);
        rays.wall1 = Child("Wall1", root);
        rays.wall2 = Child("Wall2", root);
        rays.wall3 = Child("Wall3", root);
        return root;
    }

    #endregion

    #region Backgrounds and foregrounds

    /// <summary>
    /// A level background: a canvas drawn behind the board (MapFunctions.InstantiateBackground).
    /// </summary>
    static GameObject Background(string name)
    {
        GameObject root = new GameObject(name);
        root.AddComponent<Canvas>();
        Child("Image", root).AddComponent<Image>();
        return root;
    }

    /// <summary>
    /// A foreground canvas over the board: captions, and a button that starts the level
    /// (UIFunctions.SetGameStartFromForeground) and plays "Out" on its Animator.
    /// </summary>
    static GameObject Foreground(string name, params int[] captions)
    {
        GameObject root = new GameObject(name);
        root.AddComponent<Canvas>();
        root.AddComponent<GraphicRaycaster>();
        ForegroundControl control = root.AddComponent<ForegroundControl>();
        control.animationOut = root.AddComponent<Animator>();
        root.AddComponent<InGameOutAnimation>();
        int n = 0;
        foreach (int id in captions)
        {
            GameObject caption = Child("Caption" + (++n), root);
            caption.AddComponent<Text>();
            caption.AddComponent<UILanguage>().id = id;
        }
        GameObject start = Child("StartButton", root);
        start.AddComponent<Image>();
        start.AddComponent<Button>();
        return root;
    }

    #endregion
}

/// <summary>
/// Stands in for a foreground's "Out" animation clip, which slides the canvas off the screen: once
/// the Animator's triggered state has played, the object is hidden.
/// </summary>
public class InGameOutAnimation : MonoBehaviour
{
    bool played;

    void Update()
    {
        Animator animator = GetComponent<Animator>();
        bool playing = animator.GetCurrentAnimatorStateInfo(0).IsName("Out");
        if (playing) { played = true; }
        else if (played) { gameObject.SetActive(false); }
    }
}
