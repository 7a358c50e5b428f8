/*
 * Serializable map data for Unity: a source texture, a hidden array of codes, integer dimensions,
 * a holder object and lists of spawned control components grouped by kind. Header and tooltip
 * attributes lay these fields out in the inspector.
 */
using UnityEngine;
using System.Collections.Generic;
namespace RenreVex.MapRelatedFunctions
{
    [System.Serializable]
    public class Size
    {
        /// <summary>
        /// Whole-number width and height, both zero until assigned.
        /// </summary>
        public int x, y;
    }

    [System.Serializable]
    public class Info
    {
        [Header("Map Info")]
        [Tooltip("Map main texture")]
        public Texture2D texture;

        [HideInInspector]
        public Codes[] code;

        [Tooltip("Map size, integer")]
        public Size size;

        [Header("Holders")]
        public GameObject mapsHolder;

        [Header("Instantiated Controls")]
        public List<FloorControl> floors = new List<FloorControl>();
        public List<FallingFloorControl> fallingFloors = new List<FallingFloorControl>();
        public List<GearControl> gears = new List<GearControl>();
        public List<PlayerController> players = new List<PlayerController>();
        public List<TerminalControl> terminals = new List<TerminalControl>();
        public List<BlockController> energyBlocks = new List<BlockController>();
        public List<MetroWayControl> metros = new List<MetroWayControl>();
        public List<YellowDuctControl> yellowDucts = new List<YellowDuctControl>();
        public List<GameObject> arrows = new List<GameObject>();
        public List<RaysControl> fasers = new List<RaysControl>();
        public List<FaserWallControl> faserWalls = new List<FaserWallControl>();
        public List<FaserControl> faserSwitch = new List<FaserControl>();

        /// <summary>
        /// Creates size up front so a new Info never has a null size; its x and y start at zero.
        /// </summary>
        public Info()
        {
            size = new Size();
        }
    }
}
