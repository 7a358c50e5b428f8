/*
 * Turns a map texture into a grid of Codes and builds the scene objects for that grid. ExtractMap
 * decodes every pixel by its exact RGB value. MountMap then visits every cell, instantiates
 * prefabs from Resources under "Elements/{type}/", groups them beneath named holders under a
 * per-map root "Map-{index}", and registers their controllers in the lists of the Info object. The
 * GetCode overloads read the grid row-major and return VOID outside it, while SetCode writes with
 * no range test. ExtractMap must run before MountMap, and MountMap before EnableOnlyStarterMap for
 * the same index.
 */
using System.Collections;
using System.Collections.Generic;
using RenreVex.UI.InGame;
using UnityEngine;

namespace RenreVex.MapRelatedFunctions {
    /// <summary>
    /// Holds no fields of its own. Every method is static and works either on the Info passed in or
    /// on MapManager.instance.map, so the overload a caller picks decides which map is read or
    /// changed.
    /// </summary>
    public class MapFunctions {

        #region Asign Info
        /// <summary>
        /// Fills an Info from a scene MapInfo. The texture reference is shared, the grid size comes
        /// from the texture's pixel dimensions, and the codes are then decoded from it. A 12 by 8
        /// texture gives size (12, 8) and 96 codes.
        /// </summary>
        public static void ExtractMap (Info map, MapInfo sceneMap) {
            map.texture = sceneMap.texture;
            map.size.x = sceneMap.texture.width;
            map.size.y = sceneMap.texture.height;
            ExtractMapCodes (map);
        }
        #endregion

        #region Codes of a Map
        /// <summary>
        /// Extract the codes from map texture
        /// </summary>
        private static void ExtractMapCodes (Info map) {
            // GetPixels32 returns pixels left to right, bottom to top, and it needs a texture that
            // is readable from script. That order matches the index x + width * y used by every
            // GetCode and SetCode, so pixel (0, 0) is the bottom-left cell.
            Color32[] colorsArray = map.texture.GetPixels32();
            // Holds one code per pixel. Any previous array on the Info is replaced, so codes
            // rewritten by an earlier MountMap are lost.
            map.code = new Codes[colorsArray.Length];

            for (int i = 0; i < colorsArray.Length; i++) {
                // Each pixel is decoded on its own, so neighbouring pixels never affect a code at
                // this stage. Shapes that depend on neighbours are chosen later, while the map is
                // mounted.
                map.code[i] = GetCodesByColor (colorsArray[i]);
            }
        }

        /// <summary>
        /// Returns the Code of a specific position of the current map
        /// </summary>
        /// <param name="x">x axis position</param>
        /// <param name="y">y axis position</param>
        /// <returns>return a <see cref="Codes"/></returns>
        public static Codes GetCode (int x, int y, Info map) {
            // Cells outside 0..width-1 or 0..height-1 read as VOID instead of indexing the array.
            // Callers can therefore probe neighbours at the map edge without range checks of their
            // own.
            if (x >= map.size.x || x < 0) return Codes.VOID;
            if (y >= map.size.y || y < 0) return Codes.VOID;

            // Row-major index: on a map 10 wide, cell (3, 2) is element 3 + 10 * 2 = 23.
            return map.code[x + map.size.x * y];
        }

        /// <summary>
        /// Returns the Code of a specific position of the current map
        /// </summary>
        /// <param name="x">x axis position</param>
        /// <param name="y">y axis position</param>
        /// <returns>return a <see cref="Codes"/></returns>
        public static Codes GetCode (float x, float y, Info map) {
            // The range test runs on the float before truncation. On a map 10 wide, 9.7 passes and
            // reads column 9, while -0.5 is rejected rather than truncated to 0.
            if (x >= map.size.x || x < 0) return Codes.VOID;
            if (y >= map.size.y || y < 0) return Codes.VOID;

            // The casts truncate toward zero. Negatives were already rejected, so this is the same
            // as flooring: (2.9, 0.4) reads cell (2, 0).
            return map.code[(int) x + map.size.x * (int) y];
        }

        /// <summary>
        /// Returns the Code of a specific position of the current map
        /// </summary>
        /// <param name="x">x axis position</param>
        /// <param name="y">y axis position</param>
        /// <returns>return a <see cref="Codes"/></returns>
        public static Codes GetCode (float x, float y) {
            // Same as the float overload above, but it reads the map that MapManager holds as
            // current. Its result changes when EnableOnlyStarterMap or other code swaps that map.
            if (x >= MapManager.instance.map.size.x || x < 0) return Codes.VOID;
            if (y >= MapManager.instance.map.size.y || y < 0) return Codes.VOID;

            return MapManager.instance.map.code[(int) x + MapManager.instance.map.size.x * (int) y];
        }

        /// <summary>
        /// Returns the Code of a specific position of the current map plus axis
        /// </summary>
        /// <param name="x">x axis position</param>
        /// <param name="y">y axis position</param>
        /// <returns>return a <see cref="Codes"/></returns>
        public static Codes GetCode (int x, int y, int a, int b) {
            // The offset (a, b) is added before the range test, so an edge cell plus an offset
            // that leaves the map yields VOID. From (0, 4) with a = -1 and b = 0 the result is
            // VOID.
            int xA = x + a;
            int yB = y + b;

            if (xA >= MapManager.instance.map.size.x || xA < 0) return Codes.VOID;
            if (yB >= MapManager.instance.map.size.y || yB < 0) return Codes.VOID;

            return MapManager.instance.map.code[xA + MapManager.instance.map.size.x * yB];
        }

        /// <summary>
        /// Returns the Code of a specific position of the current map plus axis
        /// </summary>
        /// <param name="x">x axis position</param>
        /// <param name="y">y axis position</param>
        /// <returns>return a <see cref="Codes"/></returns>
        public static Codes GetCode (int x, int y, Directions dir) {
            // Both offsets start at zero, so any direction other than the four handled below, such
            // as NONE, reads the cell (x, y) itself.
            int xA = 0;
            int yB = 0;
            // UP increases y and DOWN decreases it. Because pixel row 0 is the bottom of the
            // texture, UP is the texture row above.
            if (dir == Directions.UP) {
                xA = 0;
                yB = 1;
            }
            if (dir == Directions.RIGHT) {
                xA = 1;
                yB = 0;
            }
            if (dir == Directions.DOWN) {
                xA = 0;
                yB = -1;
            }
            if (dir == Directions.LEFT) {
                xA = -1;
                yB = 0;
            }

            // From (4, 0) with DOWN this gives (4, -1), which the next test turns into VOID.
            int xN = x + xA;
            int yN = y + yB;

            if (xN >= MapManager.instance.map.size.x || xN < 0) return Codes.VOID;
            if (yN >= MapManager.instance.map.size.y || yN < 0) return Codes.VOID;

            return MapManager.instance.map.code[xN + MapManager.instance.map.size.x * yN];
        }

        /// <summary>
        /// Returns the Code of a specific position of the current map plus axis
        /// </summary>
        /// <param name="x">x axis position</param>
        /// <param name="y">y axis position</param>
        /// <returns>return a <see cref="Codes"/></returns>
        public static Codes GetCode (int x, int y, int a, int b, Info map) {
            // Like the offset overload above, but it reads the Info passed in. MountMap and the
            // element builders use these forms while the map being built is not yet the current
            // one.
            int xA = x + a;
            int yB = y + b;

            if (xA >= map.size.x || xA < 0) return Codes.VOID;
            if (yB >= map.size.y || yB < 0) return Codes.VOID;

            return map.code[xA + map.size.x * yB];
        }

        /// <summary>
        /// Returns the Code of a specific position of the current map plus axis
        /// </summary>
        /// <param name="x">x axis position</param>
        /// <param name="y">y axis position</param>
        /// <returns>return a <see cref="Codes"/></returns>
        public static Codes GetCode (int x, int y, Directions dir, Info map) {
            // Uses the same direction table as the overload that reads the current map: UP (0,
            // +1), RIGHT (+1, 0), DOWN (0, -1), LEFT (-1, 0), anything else (0, 0).
            int xA = 0;
            int yB = 0;
            if (dir == Directions.UP) {
                xA = 0;
                yB = 1;
            }
            if (dir == Directions.RIGHT) {
                xA = 1;
                yB = 0;
            }
            if (dir == Directions.DOWN) {
                xA = 0;
                yB = -1;
            }
            if (dir == Directions.LEFT) {
                xA = -1;
                yB = 0;
            }

            int xN = x + xA;
            int yN = y + yB;

            if (xN >= map.size.x || xN < 0) return Codes.VOID;
            if (yN >= map.size.y || yN < 0) return Codes.VOID;

            return map.code[xN + map.size.x * yN];
        }

        /// <summary>
        /// Returns the Code of a specific position of the current map
        /// </summary>
        /// <param name="position">x and y axis position</param>
        /// <returns>return a <see cref="Codes"/></returns>
        public static Codes GetCode (Vector2 position) {
            // Reads the current map at a Vector2, with the same float range test and truncation as
            // GetCode(float, float).
            if (position.x >= MapManager.instance.map.size.x || position.x < 0) return Codes.VOID;
            if (position.y >= MapManager.instance.map.size.y || position.y < 0) return Codes.VOID;

            return MapManager.instance.map.code[(int) position.x + MapManager.instance.map.size.x * (int) position.y];
        }

        /// <summary>
        /// The direction vector is added in floats before the test. (2, 3) plus (0, -1) reads cell
        /// (2, 2), while (0.5, 0) plus (-1, 0) gives x = -0.5, which is VOID.
        /// </summary>
        public static Codes GetCode (Vector2 position, Vector2 direction) {
            Vector2 v = position + direction;
            if (v.x >= MapManager.instance.map.size.x || v.x < 0) return Codes.VOID;
            if (v.y >= MapManager.instance.map.size.y || v.y < 0) return Codes.VOID;

            return MapManager.instance.map.code[(int) v.x + MapManager.instance.map.size.x * (int) v.y];
        }

        /// <summary>
        /// Equivalent to the previous overload with new Vector2(x, y) as the direction.
        /// </summary>
        public static Codes GetCode (Vector2 position, float x, float y) {
            Vector2 v = position + new Vector2 (x, y);
            if (v.x >= MapManager.instance.map.size.x || v.x < 0) return Codes.VOID;
            if (v.y >= MapManager.instance.map.size.y || v.y < 0) return Codes.VOID;

            return MapManager.instance.map.code[(int) v.x + MapManager.instance.map.size.x * (int) v.y];
        }

        /// <summary>
        /// Writes with the same row-major index as GetCode but has no range test, so callers must
        /// pass a cell inside the map. The builders use it to replace a directional code with a
        /// generic one after placing an element.
        /// </summary>
        public static void SetCode (int x, int y, Codes code, Info map) {
            map.code[x + map.size.x * y] = code;
        }
        /// <summary>
        /// Vector2 form: coordinates are truncated toward zero, so (3.8, 1.2) writes cell (3, 1).
        /// </summary>
        public static void SetCode (Vector2 position, Codes code, Info map) {
            map.code[(int) position.x + map.size.x * (int) position.y] = code;
        }
        /// <summary>
        /// Writes into the current map held by MapManager rather than into a passed Info.
        /// </summary>
        public static void SetCode (Vector2 position, Codes code) {
            MapManager.instance.map.code[(int) position.x + MapManager.instance.map.size.x * (int) position.y] = code;
        }
        public static void SetCode (int x, int y, Codes code) {
            MapManager.instance.map.code[x + MapManager.instance.map.size.x * y] = code;
        }

        #endregion

        #region IsWall
        /// <summary>
        /// Tells InstantiateCable whether a neighbouring cell connects to a cable piece. It accepts
        /// cables, every coloured terminal code, and the generic TERMINAL that InstantiateTerminal
        /// writes. It also accepts all faser codes, including FASER_SWITCH and FASER_WALL, which
        /// builders write. A neighbour therefore counts the same whether it has already been
        /// mounted or not. Batteries, gears, floors, blocks and VOID are not walls.
        /// </summary>
        public static bool IsWall (Codes code) {
            if (code == Codes.CABLE ||
                code == Codes.TERMINAL_B_U || code == Codes.TERMINAL_B_R || code == Codes.TERMINAL_B_D || code == Codes.TERMINAL_B_L ||
                code == Codes.TERMINAL_R_U || code == Codes.TERMINAL_R_R || code == Codes.TERMINAL_R_D || code == Codes.TERMINAL_R_L ||
                code == Codes.TERMINAL_G_U || code == Codes.TERMINAL_G_R || code == Codes.TERMINAL_G_D || code == Codes.TERMINAL_G_L ||
                code == Codes.TERMINAL_P_U || code == Codes.TERMINAL_P_R || code == Codes.TERMINAL_P_D || code == Codes.TERMINAL_P_L ||
                code == Codes.TERMINAL_Y_U || code == Codes.TERMINAL_Y_R || code == Codes.TERMINAL_Y_D || code == Codes.TERMINAL_Y_L ||
                code == Codes.TERMINAL ||
                code == Codes.FASER_SWITCH ||
                code == Codes.FASER_SWITCH_U || code == Codes.FASER_SWITCH_R || code == Codes.FASER_SWITCH_D || code == Codes.FASER_SWITCH_L ||
                code == Codes.FASER_WALL ||
                code == Codes.FASER_SIDES)
                return true;

            // Anything else, including VOID for cells outside the map, leaves that side
            // unconnected.
            return false;
        }

        #endregion

        #region Destroy Map
        /// <summary>
        /// Detaches a falling floor from both registries that InstantiateFallingFloor added it to:
        /// its FloorControl from floors and itself from fallingFloors. It always works on the
        /// current map and destroys nothing.
        /// </summary>
        public static void RemoveElement (FallingFloorControl element) {
            MapManager.instance.map.floors.Remove (element.floorControl);
            MapManager.instance.map.fallingFloors.Remove (element);
        }

        /// <summary>
        /// Unity defers the actual destruction until after the current update loop, so the object
        /// is still reachable for the rest of this frame.
        /// </summary>
        public static void DestroyElement (GameObject element) {
            GameObject.Destroy (element);
        }

        /// <summary>
        /// Unregisters first and then schedules destruction, so neither list keeps a controller
        /// whose object is queued for removal.
        /// </summary>
        public static void RemoveAndDestroyElement (FallingFloorControl element, GameObject obj) {
            RemoveElement (element);
            DestroyElement (obj);
        }
        #endregion

        #region Spawn Map
        /// <summary>
        /// Creates the root for map number index. It reuses the scene object named "DynamicObjects"
        /// or instantiates one from Resources, then adds a fresh "Map" prefab named "Map-{index}"
        /// beneath it. That prefab is stored in map.mapsHolder, under which every element builder
        /// parents its objects.
        /// </summary>
        private static void FixMapLocation (Info map, int index) {
            GameObject dynamicObjects;
            // GameObject.Find only sees active objects, so an inactive root with this name would
            // not be found and a second root would be created.
            if (GameObject.Find ("DynamicObjects") == null) {
                // When no root exists, the "DynamicObjects" prefab itself becomes the root. The
                // same prefab is also instantiated for every per-kind holder in the builders
                // below.
                dynamicObjects = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                dynamicObjects.name = "DynamicObjects";
            } else {
                dynamicObjects = GameObject.Find ("DynamicObjects");
            }
            GameObject mapsHolder = Object.Instantiate (Resources.Load<GameObject> ("Map"), Vector3.zero, Quaternion.Euler (Vector3.zero));
            // EnableOnlyStarterMap finds this holder again by this name, so index must differ for
            // each mounted map.
            mapsHolder.name = string.Format ("Map-{0}", index);
            mapsHolder.transform.SetParent (dynamicObjects.transform);
            map.mapsHolder = mapsHolder;
            // For a map 7 wide and 9 tall, the holder sits at (3, 0, 5): x is the middle of
            // columns 0..6 and z is one unit past the middle of rows 0..8. Elements are later
            // created at world (x, 0, y) and keep that world position when parented, so this point
            // is the pivot of the map's transform relative to them.
            mapsHolder.transform.position = new Vector3 ((map.size.x - 1) / 2f, 0, (map.size.y + 1) / 2f);

            // Runs on every call, so each map mounted sets the camera back to the same local
            // position (0, 22, 0).
            GameObject.Find ("Main Camera").transform.localPosition = new Vector3 (0, 22, 0);
        }

        /// <summary>
        /// Enables player input only when the current phase has no foreground canvas. When the
        /// phase has one, input is left as it is; InstantiateForeground turns it off.
        /// </summary>
        public static void StartControls () {
            if (FaseControl.fase.foreground == null) {
                GameController.instance.active = true;
            }
        }

        /// <summary>
        /// Call after MountMap for the same index and after MapManager.maps holds its Info. A map
        /// that is not the starter is hidden. The starter becomes the current map, gets the misc
        /// collider moved under its holder, and has its MapMovement ignore flag cleared.
        /// </summary>
        public static void EnableOnlyStarterMap (GameObject mapsHolder, MapInfo sceneMap, int index) {
            if (!sceneMap.starter) {
                mapsHolder.SetActive (false);
            } else {
                // The holder is looked up by the name FixMapLocation gave it, and GameObject.Find
                // skips inactive objects, so this must run while "Map-{index}" is active.
                InGameUIManager.instance.misc.collider.transform.SetParent (GameObject.Find (string.Format ("Map-{0}", index)).transform);
                // From here on, every overload that reads MapManager.instance.map works on this
                // map.
                MapManager.instance.map = MapManager.instance.maps[index];

                mapsHolder.GetComponent<MapMovement> ().ignore = false;
            }
        }

        /// <summary>
        /// Coroutine that a MonoBehaviour must start. After 1.5 seconds of scaled time, it moves
        /// the background canvas from the plane distance of 500 set in InstantiateBackground to 30.
        /// It also sets the camera far clip to 40, so the canvas at 30 lies inside the clipped
        /// range. It expects the background to exist, which InstantiateBackground only creates when
        /// the phase defines one.
        /// </summary>
        public static IEnumerator FixPlaneDistance () {
            yield return new WaitForSeconds (1.5f);
            InGameUIManager.instance.misc.background.GetComponent<Canvas> ().planeDistance = 30;
            Camera.main.farClipPlane = 40f;
        }

        /// <summary>
        /// Does nothing when the phase defines no background. Otherwise the canvas is rendered by
        /// the main camera at distance 500 until FixPlaneDistance moves it closer.
        /// </summary>
        public static void InstantiateBackground () {
            if (FaseControl.fase.background == null) return;

            InGameUIManager.instance.misc.background = Object.Instantiate (FaseControl.fase.background);
            InGameUIManager.instance.misc.background.name = "BackgroundCanvas";
            InGameUIManager.instance.misc.background.GetComponent<Canvas> ().worldCamera = Camera.main;
            InGameUIManager.instance.misc.background.GetComponent<Canvas> ().planeDistance = 500;
        }

        /// <summary>
        /// Shows the phase's foreground canvas in place of the maps. Every mounted map holder is
        /// hidden, input is disabled and the top UI raycaster is turned off. Does nothing when the
        /// phase has no foreground, which is the case in which StartControls enables input.
        /// </summary>
        public static void InstantiateForeground () {
            if (FaseControl.fase.foreground == null) return;

            // Every map in MapManager.maps must already be mounted, since each one's mapsHolder is
            // dereferenced here.
            for (int i = 0; i < MapManager.instance.maps.Count; i++) {
                MapManager.instance.maps[i].mapsHolder.SetActive (false);
            }
            InGameUIManager.instance.misc.foreground = Object.Instantiate (FaseControl.fase.foreground);
            InGameUIManager.instance.misc.foreground.name = "ForegroundCanvas";
            InGameUIManager.instance.misc.foreground.GetComponent<Canvas> ().worldCamera = Camera.main;
            // After this, StartControls will not turn input back on for this phase, because it
            // only acts when no foreground is defined.
            GameController.instance.active = false;
            InGameUIManager.instance.top.raycaster.enabled = false;
        }

        /// <summary>
        /// The counterpart of InstantiateForeground for phases without a foreground. It hides the
        /// maps, resets consecutiveLoses in the save to 0, and shows the energy block tutorial
        /// canvas from Resources under the same name "ForegroundCanvas", with input and the
        /// raycaster disabled. For a given phase only one of the two methods builds a foreground,
        /// since their null tests are opposite.
        /// </summary>
        public static void InstantiateEnergyBlockTutorial () {
            if (FaseControl.fase.foreground == null) {
                for (int i = 0; i < MapManager.instance.maps.Count; i++) {
                    MapManager.instance.maps[i].mapsHolder.SetActive (false);
                }
                SaveManager.save.consecutiveLoses = 0;
                InGameUIManager.instance.misc.foreground = Object.Instantiate (Resources.Load<GameObject> ("InGameBack&Fore/TutorialEnergyBlock"));
                InGameUIManager.instance.misc.foreground.name = "ForegroundCanvas";
                InGameUIManager.instance.misc.foreground.GetComponent<Canvas> ().worldCamera = Camera.main;
                GameController.instance.active = false;
                InGameUIManager.instance.top.raycaster.enabled = false;
            }
        }

        /// <summary>
        /// Decodes one pixel by an exact match on r, g and b. Alpha is ignored and the first
        /// matching test wins. Any colour not listed, as well as pure white, gives VOID.
        /// Directional families share two channels and count the third from 1 to 4 in the order up,
        /// right, down, left; counter-clockwise gears continue with 5 to 8. This method never
        /// returns the generic TERMINAL, BATTERY, GEAR, PURPLE_DUCT, FASER_SWITCH or FASER_WALL
        /// codes, which only builders write.
        /// </summary>
        private static Codes GetCodesByColor (Color32 color) {

            /// ---------- Void ----------
            if (color.r == 255 && color.g == 255 && color.b == 255) {
                return Codes.VOID; /// Void
            }

            /// ---------- Floor ----------
            if (color.r == 200 && color.g == 200 && color.b == 200) {
                return Codes.FLOOR; /// Floor
            }

            /// ---------- Cable ----------
            if (color.r == 0 && color.g == 0 && color.b == 0) {
                return Codes.CABLE; /// Cable
            }

            /// ---------- Energy Block ----------
            if (color.r == 255 && color.g == 190 && color.b == 000) {
                return Codes.ENERGY_BLOCK; /// Energy Block
            }

            /// ---------- Ducts ----------
            if (color.r == 050 && color.g == 050 && color.b == 050) {
                // Both duct codes come out of decoding, but MountMap has no branch for PORTAL_DOWN
                // or PORTAL_UP. Such cells keep their code and get no object, not even a floor.
                return Codes.PORTAL_DOWN; /// Duct Down
            }
            if (color.r == 050 && color.g == 050 && color.b == 051) {
                return Codes.PORTAL_UP; /// Duct Up
            }

            /// ---------- Metro ----------
            if (color.r == 101 && color.g == 100 && color.b == 150) {
                // The four purple codes differ only in the red channel, from 101 to 104. MountMap
                // turns them into metro pieces turned 180, -90, 0 and 90 degrees.
                return Codes.PURPLE_DUCT_U; /// Purple Duct
            }
            if (color.r == 102 && color.g == 100 && color.b == 150) {
                return Codes.PURPLE_DUCT_R; /// Purple Duct
            }
            if (color.r == 103 && color.g == 100 && color.b == 150) {
                return Codes.PURPLE_DUCT_D; /// Purple Duct
            }
            if (color.r == 104 && color.g == 100 && color.b == 150) {
                return Codes.PURPLE_DUCT_L; /// Purple Duct
            }

            /// ---------- Yellow Duct ----------
            if (color.r == 190 && color.g == 150 && color.b == 000) {
                return Codes.YELLOW_DUCT; /// Yellow Duct
            }

            /// ---------- Batteries ----------
            if (color.r == 1 && color.g == 0 && color.b == 255) {
                return Codes.BATTERY_B_U; /// Battery Blue
            }
            if (color.r == 2 && color.g == 0 && color.b == 255) {
                return Codes.BATTERY_B_R; /// Battery Blue
            }
            if (color.r == 3 && color.g == 0 && color.b == 255) {
                return Codes.BATTERY_B_D; /// Battery Blue
            }
            if (color.r == 4 && color.g == 0 && color.b == 255) {
                return Codes.BATTERY_B_L; /// Battery Blue
            }

            /// ---------- Terminals ----------
            if (color.r == 1 && color.g == 0 && color.b == 150) {
                return Codes.TERMINAL_B_U; /// Terminal Blue
            }
            if (color.r == 2 && color.g == 0 && color.b == 150) {
                return Codes.TERMINAL_B_R; /// Terminal Blue
            }
            if (color.r == 3 && color.g == 0 && color.b == 150) {
                return Codes.TERMINAL_B_D; /// Terminal Blue
            }
            if (color.r == 4 && color.g == 0 && color.b == 150) {
                return Codes.TERMINAL_B_L; /// Terminal Blue
            }

            /// ---------- Batteries ----------
            if (color.r == 255 && color.g == 001 && color.b == 000) {
                return Codes.BATTERY_R_U; /// Battery Red
            }
            if (color.r == 255 && color.g == 002 && color.b == 000) {
                return Codes.BATTERY_R_R; /// Battery Red
            }
            if (color.r == 255 && color.g == 003 && color.b == 000) {
                return Codes.BATTERY_R_D; /// Battery Red
            }
            if (color.r == 255 && color.g == 004 && color.b == 000) {
                return Codes.BATTERY_R_L; /// Battery Red
            }

            /// ---------- Terminals ----------
            if (color.r == 150 && color.g == 001 && color.b == 000) {
                return Codes.TERMINAL_R_U; /// Terminal Red
            }
            if (color.r == 150 && color.g == 002 && color.b == 000) {
                return Codes.TERMINAL_R_R; /// Terminal Red
            }
            if (color.r == 150 && color.g == 003 && color.b == 000) {
                return Codes.TERMINAL_R_D; /// Terminal Red
            }
            if (color.r == 150 && color.g == 004 && color.b == 000) {
                return Codes.TERMINAL_R_L; /// Terminal Red
            }

            /// ---------- Batteries ----------
            if (color.r == 255 && color.g == 001 && color.b == 255) {
                return Codes.BATTERY_P_U; /// Battery Purple
            }
            if (color.r == 255 && color.g == 002 && color.b == 255) {
                return Codes.BATTERY_P_R; /// Battery Purple
            }
            if (color.r == 255 && color.g == 003 && color.b == 255) {
                return Codes.BATTERY_P_D; /// Battery Purple
            }
            if (color.r == 255 && color.g == 004 && color.b == 255) {
                return Codes.BATTERY_P_L; /// Battery Purple
            }

            /// ---------- Terminals ----------
            if (color.r == 150 && color.g == 001 && color.b == 150) {
                return Codes.TERMINAL_P_U; /// Terminal Purple
            }
            if (color.r == 150 && color.g == 002 && color.b == 150) {
                return Codes.TERMINAL_P_R; /// Terminal Purple
            }
            if (color.r == 150 && color.g == 003 && color.b == 150) {
                return Codes.TERMINAL_P_D; /// Terminal Purple
            }
            if (color.r == 150 && color.g == 004 && color.b == 150) {
                return Codes.TERMINAL_P_L; /// Terminal Purple
            }

            /// ---------- Batteries ----------
            if (color.r == 255 && color.g == 255 && color.b == 001) {
                return Codes.BATTERY_Y_U; /// Battery Yellow
            }
            if (color.r == 255 && color.g == 255 && color.b == 002) {
                return Codes.BATTERY_Y_R; /// Battery Yellow
            }
            if (color.r == 255 && color.g == 255 && color.b == 003) {
                return Codes.BATTERY_Y_D; /// Battery Yellow
            }
            if (color.r == 255 && color.g == 255 && color.b == 004) {
                return Codes.BATTERY_Y_L; /// Battery Yellow
            }

            /// ---------- Terminals ----------
            if (color.r == 150 && color.g == 150 && color.b == 001) {
                return Codes.TERMINAL_Y_U; /// Terminal Yellow
            }
            if (color.r == 150 && color.g == 150 && color.b == 002) {
                return Codes.TERMINAL_Y_R; /// Terminal Yellow
            }
            if (color.r == 150 && color.g == 150 && color.b == 003) {
                return Codes.TERMINAL_Y_D; /// Terminal Yellow
            }
            if (color.r == 150 && color.g == 150 && color.b == 004) {
                return Codes.TERMINAL_Y_L; /// Terminal Yellow
            }

            /// ---------- Batteries ----------
            if (color.r == 001 && color.g == 255 && color.b == 000) {
                return Codes.BATTERY_G_U; /// Battery Green
            }
            if (color.r == 002 && color.g == 255 && color.b == 000) {
                return Codes.BATTERY_G_R; /// Battery Green
            }
            if (color.r == 003 && color.g == 255 && color.b == 000) {
                return Codes.BATTERY_G_D; /// Battery Green
            }
            if (color.r == 004 && color.g == 255 && color.b == 000) {
                return Codes.BATTERY_G_L; /// Battery Green
            }

            /// ---------- Terminals ----------
            if (color.r == 001 && color.g == 150 && color.b == 000) {
                return Codes.TERMINAL_G_U; /// Terminal Green
            }
            if (color.r == 002 && color.g == 150 && color.b == 000) {
                return Codes.TERMINAL_G_R; /// Terminal Green
            }
            if (color.r == 003 && color.g == 150 && color.b == 000) {
                return Codes.TERMINAL_G_D; /// Terminal Green
            }
            if (color.r == 004 && color.g == 150 && color.b == 000) {
                return Codes.TERMINAL_G_L; /// Terminal Green
            }

            /// ---------- Gears ----------
            if (color.r == 255 && color.g == 100 && color.b == 001) {
                return Codes.GEAR_CW_U; /// Gear CW
            }
            if (color.r == 255 && color.g == 100 && color.b == 002) {
                return Codes.GEAR_CW_R; /// Gear CW
            }
            if (color.r == 255 && color.g == 100 && color.b == 003) {
                return Codes.GEAR_CW_D; /// Gear CW
            }
            if (color.r == 255 && color.g == 100 && color.b == 004) {
                return Codes.GEAR_CW_L; /// Gear CW
            }

            /// ---------- Gears ----------
            if (color.r == 255 && color.g == 100 && color.b == 005) {
                return Codes.GEAR_CCW_U; /// Gear CCW
            }
            if (color.r == 255 && color.g == 100 && color.b == 006) {
                return Codes.GEAR_CCW_R; /// Gear CCW
            }
            if (color.r == 255 && color.g == 100 && color.b == 007) {
                return Codes.GEAR_CCW_D; /// Gear CCW
            }
            if (color.r == 255 && color.g == 100 && color.b == 008) {
                return Codes.GEAR_CCW_L; /// Gear CCW
            }

            /// ---------- Falling Floor ----------
            if (color.r == 200 && color.g == 200 && color.b == 000) {
                // Only the blue channel separates this colour from the FLOOR colour matched
                // earlier.
                return Codes.TRAP_FLOOR; /// Falling Floor
            }

            /// ---------- Faser ----------
            if (color.r == 255 && color.g == 255 && color.b == 151) {
                return Codes.FASER_SWITCH_U; /// Faser-Up
            }
            if (color.r == 255 && color.g == 255 && color.b == 152) {
                return Codes.FASER_SWITCH_R; /// Faser-Right
            }
            if (color.r == 255 && color.g == 255 && color.b == 153) {
                return Codes.FASER_SWITCH_D; /// Faser-Down
            }
            if (color.r == 255 && color.g == 255 && color.b == 154) {
                return Codes.FASER_SWITCH_L; /// Faser-Left
            }
            if (color.r == 255 && color.g == 255 && color.b == 155) {
                return Codes.FASER_SIDES; /// Faser-Sides
            }

            // Fallback for every colour not matched above. Readers treat such cells exactly like
            // empty space.
            return Codes.VOID;
        }

        /// <summary>
        /// Builds every object of one decoded map. FixMapLocation runs first because each builder
        /// parents its objects under map.mapsHolder. Each cell is then compared against every code
        /// in turn, and the code is re-read before each test. A builder that writes a generic code
        /// back into its own cell cannot trigger a second build, because no generic code has a
        /// branch here.
        /// </summary>
        public static void MountMap (Info map, int index) {
            FixMapLocation (map, index);

            // x is the outer loop and y the inner one, so cells are visited column by column from
            // the left, each column from y = 0 upward. When a cell is handled, its DOWN and LEFT
            // neighbours have already been mounted and may hold rewritten codes. Its UP and RIGHT
            // neighbours still hold decoded ones. IsWall and InstantiateMetroWay accept both
            // forms, and InstantiateFaserSides relies on this order.
            for (int i = 0; i < map.size.x; i++) {
                for (int j = 0; j < map.size.y; j++) {

                    /// ---------- Floor ----------
                    if (GetCode (i, j, map) == Codes.FLOOR) {
                        /// Floor
                        InstantiateFloor (i, j, index, map);
                    }

                    /// ---------- Cable ----------
                    if (GetCode (i, j, map) == Codes.CABLE) {
                        /// Cable
                        InstantiateCable (i, j, index, map);
                    }

                    /// ---------- Energy Block ----------
                    if (GetCode (i, j, map) == Codes.ENERGY_BLOCK) {
                        /// Energy Block
                        InstantiateEnergyBlock (i, j, index, map);
                    }

                    /// ---------- Batteries ----------
                    if (GetCode (i, j, map) == Codes.BATTERY_B_U) {
                        /// Battery Blue
                        InstantiateBattery (i, j, index, map, 180, 1);
                    }
                    // Batteries and terminals share one rotation table: up 180, right -90, down 0,
                    // left 90 degrees about y. The last argument is the colour number, 1 to 5 for
                    // blue, red, purple, yellow and green, and it selects the prefab "Battery {n}"
                    // or "Terminal {n}".
                    if (GetCode (i, j, map) == Codes.BATTERY_B_R) {
                        /// Battery Blue
                        InstantiateBattery (i, j, index, map, -90, 1);
                    }
                    if (GetCode (i, j, map) == Codes.BATTERY_B_D) {
                        /// Battery Blue
                        InstantiateBattery (i, j, index, map, 0, 1);
                    }
                    if (GetCode (i, j, map) == Codes.BATTERY_B_L) {
                        /// Battery Blue
                        InstantiateBattery (i, j, index, map, 90, 1);
                    }

                    /// ---------- Terminals ----------
                    if (GetCode (i, j, map) == Codes.TERMINAL_B_U) {
                        /// Terminal Blue
                        InstantiateTerminal (i, j, index, map, 180, 1);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_B_R) {
                        /// Terminal Blue
                        InstantiateTerminal (i, j, index, map, -90, 1);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_B_D) {
                        /// Terminal Blue
                        InstantiateTerminal (i, j, index, map, 0, 1);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_B_L) {
                        /// Terminal Blue
                        InstantiateTerminal (i, j, index, map, 90, 1);
                    }

                    /// ---------- Batteries ----------
                    if (GetCode (i, j, map) == Codes.BATTERY_R_U) {
                        /// Battery Red
                        InstantiateBattery (i, j, index, map, 180, 2);
                    }
                    if (GetCode (i, j, map) == Codes.BATTERY_R_R) {
                        /// Battery Red
                        InstantiateBattery (i, j, index, map, -90, 2);
                    }
                    if (GetCode (i, j, map) == Codes.BATTERY_R_D) {
                        /// Battery Red
                        InstantiateBattery (i, j, index, map, 0, 2);
                    }
                    if (GetCode (i, j, map) == Codes.BATTERY_R_L) {
                        /// Battery Red
                        InstantiateBattery (i, j, index, map, 90, 2);
                    }

                    /// ---------- Terminals ----------
                    if (GetCode (i, j, map) == Codes.TERMINAL_R_U) {
                        /// Terminal Red
                        InstantiateTerminal (i, j, index, map, 180, 2);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_R_R) {
                        /// Terminal Red
                        InstantiateTerminal (i, j, index, map, -90, 2);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_R_D) {
                        /// Terminal Red
                        InstantiateTerminal (i, j, index, map, 0, 2);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_R_L) {
                        /// Terminal Red
                        InstantiateTerminal (i, j, index, map, 90, 2);
                    }

                    /// ---------- Batteries ----------
                    if (GetCode (i, j, map) == Codes.BATTERY_P_U) {
                        /// Battery Purple
                        InstantiateBattery (i, j, index, map, 180, 3);
                    }
                    if (GetCode (i, j, map) == Codes.BATTERY_P_R) {
                        /// Battery Purple
                        InstantiateBattery (i, j, index, map, -90, 3);
                    }
                    if (GetCode (i, j, map) == Codes.BATTERY_P_D) {
                        /// Battery Purple
                        InstantiateBattery (i, j, index, map, 0, 3);
                    }
                    if (GetCode (i, j, map) == Codes.BATTERY_P_L) {
                        /// Battery Purple
                        InstantiateBattery (i, j, index, map, 90, 3);
                    }

                    /// ---------- Terminals ----------
                    if (GetCode (i, j, map) == Codes.TERMINAL_P_U) {
                        /// Terminal Purple
                        InstantiateTerminal (i, j, index, map, 180, 3);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_P_R) {
                        /// Terminal Purple
                        InstantiateTerminal (i, j, index, map, -90, 3);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_P_D) {
                        /// Terminal Purple
                        InstantiateTerminal (i, j, index, map, 0, 3);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_P_L) {
                        /// Terminal Purple
                        InstantiateTerminal (i, j, index, map, 90, 3);
                    }

                    /// ---------- Batteries ----------
                    if (GetCode (i, j, map) == Codes.BATTERY_Y_U) {
                        /// Battery Yellow
                        InstantiateBattery (i, j, index, map, 180, 4);
                    }
                    if (GetCode (i, j, map) == Codes.BATTERY_Y_R) {
                        /// Battery Yellow
                        InstantiateBattery (i, j, index, map, -90, 4);
                    }
                    if (GetCode (i, j, map) == Codes.BATTERY_Y_D) {
                        /// Battery Yellow
                        InstantiateBattery (i, j, index, map, 0, 4);
                    }
                    if (GetCode (i, j, map) == Codes.BATTERY_Y_L) {
                        /// Battery Yellow
                        InstantiateBattery (i, j, index, map, 90, 4);
                    }

                    /// ---------- Terminals ----------
                    if (GetCode (i, j, map) == Codes.TERMINAL_Y_U) {
                        /// Terminal Yellow
                        InstantiateTerminal (i, j, index, map, 180, 4);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_Y_R) {
                        /// Terminal Yellow
                        InstantiateTerminal (i, j, index, map, -90, 4);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_Y_D) {
                        /// Terminal Yellow
                        InstantiateTerminal (i, j, index, map, 0, 4);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_Y_L) {
                        /// Terminal Yellow
                        InstantiateTerminal (i, j, index, map, 90, 4);
                    }

                    /// ---------- Batteries ----------
                    if (GetCode (i, j, map) == Codes.BATTERY_G_U) {
                        /// Battery Green
                        InstantiateBattery (i, j, index, map, 180, 5);
                    }
                    if (GetCode (i, j, map) == Codes.BATTERY_G_R) {
                        /// Battery Green
                        InstantiateBattery (i, j, index, map, -90, 5);
                    }
                    if (GetCode (i, j, map) == Codes.BATTERY_G_D) {
                        /// Battery Green
                        InstantiateBattery (i, j, index, map, 0, 5);
                    }
                    if (GetCode (i, j, map) == Codes.BATTERY_G_L) {
                        /// Battery Green
                        InstantiateBattery (i, j, index, map, 90, 5);
                    }

                    /// ---------- Terminals ----------
                    if (GetCode (i, j, map) == Codes.TERMINAL_G_U) {
                        /// Terminal Green
                        InstantiateTerminal (i, j, index, map, 180, 5);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_G_R) {
                        /// Terminal Green
                        InstantiateTerminal (i, j, index, map, -90, 5);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_G_D) {
                        /// Terminal Green
                        InstantiateTerminal (i, j, index, map, 0, 5);
                    }
                    if (GetCode (i, j, map) == Codes.TERMINAL_G_L) {
                        /// Terminal Green
                        InstantiateTerminal (i, j, index, map, 90, 5);
                    }

                    /// ---------- Gears ----------
                    if (GetCode (i, j, map) == Codes.GEAR_CW_U) {
                        /// Gear CW
                        InstantiateGear (i, j, index, map, 0, true); //recebe direcao para onde aponta engrenagem e como gira
                    }
                    // Gears use a different table from batteries: up 0, right 90, down 180, left
                    // 270. The flag selects the CW or CCW prefab.
                    if (GetCode (i, j, map) == Codes.GEAR_CW_R) {
                        /// Gear CW
                        InstantiateGear (i, j, index, map, 90, true);
                    }
                    if (GetCode (i, j, map) == Codes.GEAR_CW_D) {
                        /// Gear CW
                        InstantiateGear (i, j, index, map, 180, true);
                    }
                    if (GetCode (i, j, map) == Codes.GEAR_CW_L) {
                        /// Gear CW
                        InstantiateGear (i, j, index, map, 270, true);
                    }

                    /// ---------- Gears ----------
                    if (GetCode (i, j, map) == Codes.GEAR_CCW_U) {
                        /// Gear CCW
                        InstantiateGear (i, j, index, map, 0, false);
                    }
                    if (GetCode (i, j, map) == Codes.GEAR_CCW_R) {
                        /// Gear CCW
                        InstantiateGear (i, j, index, map, 90, false);
                    }
                    if (GetCode (i, j, map) == Codes.GEAR_CCW_D) {
                        /// Gear CCW
                        InstantiateGear (i, j, index, map, 180, false);
                    }
                    if (GetCode (i, j, map) == Codes.GEAR_CCW_L) {
                        /// Gear CCW
                        InstantiateGear (i, j, index, map, 270, false);
                    }

                    /// ---------- Falling Floor ----------
                    if (GetCode (i, j, map) == Codes.TRAP_FLOOR) {
                        /// Falling Floor
                        InstantiateFallingFloor (i, j, index, map);
                    }

                    /// ---------- Duct ----------
                    if (GetCode (i, j, map) == Codes.PURPLE_DUCT_U) {
                        //PURPLE DUCK 
                        InstantiateMetroWay (i, j, index, map, 180);
                    }
                    if (GetCode (i, j, map) == Codes.PURPLE_DUCT_R) {
                        //PURPLE DUCK 
                        InstantiateMetroWay (i, j, index, map, -90);
                    }
                    if (GetCode (i, j, map) == Codes.PURPLE_DUCT_D) {
                        //PURPLE DUCK 
                        InstantiateMetroWay (i, j, index, map, 0);
                    }
                    if (GetCode (i, j, map) == Codes.PURPLE_DUCT_L) {
                        //PURPLE DUCK 
                        InstantiateMetroWay (i, j, index, map, 90);
                    }

                    ///---------------Yellow Duct ----------------

                    if (GetCode (i, j, map) == Codes.YELLOW_DUCT) {
                        // A yellow duct's shape is chosen later from its yellow-duct neighbours,
                        // so every yellow duct cell is passed in without a rotation.
                        InstantiateYellowDuct (i, j, index, map);
                    }

                    /// ---------- Faser Switch ----------
                    if (GetCode (i, j, map) == Codes.FASER_SWITCH_U) {
                        // Faser switches use the same 0/90/180/270 table as gears.
                        // InstantiateFaserSwitch turns the angle into a facing and a neighbouring
                        // switch cell.
                        InstantiateFaserSwitch (i, j, index, map, 0);
                    }
                    if (GetCode (i, j, map) == Codes.FASER_SWITCH_R) {
                        InstantiateFaserSwitch (i, j, index, map, 90);
                    }
                    if (GetCode (i, j, map) == Codes.FASER_SWITCH_D) {
                        InstantiateFaserSwitch (i, j, index, map, 180);
                    }
                    if (GetCode (i, j, map) == Codes.FASER_SWITCH_L) {
                        InstantiateFaserSwitch (i, j, index, map, 270);
                    }

                    /// ---------- Faser Sides ----------
                    if (GetCode (i, j, map) == Codes.FASER_SIDES) {
                        // Every FASER_SIDES cell is passed in, but InstantiateFaserSides only
                        // builds from the middle cell of three in a row or column. The end cells
                        // get their objects and floors from that middle cell.
                        InstantiateFaserSides (i, j, index, map);
                    }
                }
            }
        }

        /// <summary>
        /// Places one floor tile under (x, y). When curved is true, a corner piece is chosen from
        /// which orthogonal neighbours are VOID. The ignore flag is copied into the FloorControl's
        /// properties.
        /// </summary>
        private static void InstantiateFloor (int x, int y, int index, Info map, bool curved = false, bool ignore = false) {
            // Each flag marks a side whose neighbour is VOID, which also covers neighbours outside
            // the map. They are only computed when curved is true, so plain floors make no
            // lookups.
            bool wallDownM = false;
            bool wallUpM = false;
            bool wallLeftM = false;
            bool wallRightM = false;

            string specie = "Floor";
            int rotation = 0;

            if (curved == true) {
                if (GetCode (x, y, Directions.DOWN, map) == Codes.VOID)
                    wallDownM = true;
                if (GetCode (x, y, Directions.UP, map) == Codes.VOID)
                    wallUpM = true;
                if (GetCode (x, y, Directions.LEFT, map) == Codes.VOID)
                    wallLeftM = true;
                if (GetCode (x, y, Directions.RIGHT, map) == Codes.VOID)
                    wallRightM = true;

                // All sixteen combinations of the four flags are listed and exactly one matches.
                // Only the four cases where exactly two adjacent sides are VOID pick the curved
                // piece; every other case keeps "Floor" at rotation 0.
                if (wallDownM == false && wallUpM == false && wallLeftM == false && wallRightM == false) { specie = "Floor"; rotation = 0; }
                if (wallDownM == true && wallUpM == false && wallLeftM == false && wallRightM == false) { specie = "Floor"; rotation = 0; }
                if (wallDownM == false && wallUpM == true && wallLeftM == false && wallRightM == false) { specie = "Floor"; rotation = 0; }
                if (wallDownM == false && wallUpM == false && wallLeftM == true && wallRightM == false) { specie = "Floor"; rotation = 0; }
                if (wallDownM == false && wallUpM == false && wallLeftM == false && wallRightM == true) { specie = "Floor"; rotation = 0; }

                if (wallDownM == true && wallUpM == true && wallLeftM == false && wallRightM == false) { specie = "Floor"; rotation = 0; }
                if (wallDownM == false && wallUpM == false && wallLeftM == true && wallRightM == true) { specie = "Floor"; rotation = 0; }

                // Example: a cable corner at (0, 0) with cables above and to the right has VOID
                // below and to the left, both off the map, so it gets "Floor-Curved" turned 180
                // degrees.
                if (wallDownM == true && wallUpM == false && wallLeftM == true && wallRightM == false) { specie = "Floor-Curved"; rotation = 180; }
                if (wallDownM == true && wallUpM == false && wallLeftM == false && wallRightM == true) { specie = "Floor-Curved"; rotation = 90; }
                if (wallDownM == false && wallUpM == true && wallLeftM == false && wallRightM == true) { specie = "Floor-Curved"; rotation = 0; }
                if (wallDownM == false && wallUpM == true && wallLeftM == true && wallRightM == false) { specie = "Floor-Curved"; rotation = -90; }

                if (wallDownM == true && wallUpM == false && wallLeftM == true && wallRightM == true) { specie = "Floor"; rotation = 0; }
                if (wallDownM == true && wallUpM == true && wallLeftM == false && wallRightM == true) { specie = "Floor"; rotation = 0; }
                if (wallDownM == false && wallUpM == true && wallLeftM == true && wallRightM == true) { specie = "Floor"; rotation = 0; }
                if (wallDownM == true && wallUpM == true && wallLeftM == true && wallRightM == false) { specie = "Floor"; rotation = 0; }
                if (wallDownM == true && wallUpM == true && wallLeftM == true && wallRightM == true) { specie = "Floor"; rotation = 0; }
            }

            // The prefab path combines the map's element type from FaseControl.fase.maps[index]
            // with the piece name, e.g. "Elements/{type}/Floor-Curved". Index therefore has to be
            // valid for that list as well as for the map being built. The floor is created at
            // world (x, 0, y), so grid y becomes world z.
            GameObject floor = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/{1}", FaseControl.fase.maps[index].type, specie)), new Vector3 (x, 0, y), Quaternion.Euler (new Vector3 (0, rotation, 0)));

            GameObject floorsHolder;

            // Holders are created lazily. The first floor of a map instantiates a copy of the
            // "DynamicObjects" prefab as the "floors" holder, and later floors find it by name
            // among mapsHolder's direct children. Every builder below repeats this pattern with
            // its own holder name.
            if ((map.mapsHolder.transform.Find ("floors")) == null) {
                floorsHolder = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                floorsHolder.name = "floors";
                floorsHolder.transform.parent = map.mapsHolder.transform;
            } else {
                floorsHolder = map.mapsHolder.transform.Find ("floors").gameObject;
            }

            floor.transform.parent = floorsHolder.transform;
            // childCount already includes this floor, so the name is its zero-based position: the
            // first floor is "floor 0".
            floor.name = "floor " + (floorsHolder.transform.childCount - 1);
            // The FloorControl can sit on a child of the prefab, so it is looked up in children.
            // Its position is the grid cell, not the world position.
            floor.GetComponentInChildren<FloorControl> ().position = new Vector2 (x, y);
            floor.GetComponentInChildren<FloorControl> ().properties.ignore = ignore;
            // Every floor is registered in map.floors, including those laid under walls,
            // terminals, batteries, gears, blocks, ducts, metro pieces and faser pieces. Falling
            // floors add theirs separately.
            map.floors.Add (floor.GetComponentInChildren<FloorControl> ());
        }

        /// <summary>
        /// Chooses a wall piece for a cable cell from which of its four neighbours IsWall accepts,
        /// so cables join up with terminals and faser parts as well as with other cables. The piece
        /// name counts connections: "0" none, "1" one, "2a" two opposite, "2b" two adjacent, "3"
        /// three, "4" all four. The rotation turns the piece to match.
        /// </summary>
        private static void InstantiateCable (int x, int y, int index, Info map) {
            bool wallDown = false;
            bool wallUp = false;
            bool wallLeft = false;
            bool wallRight = false;

            if (IsWall (GetCode (x, y, Directions.DOWN, map)))
                wallDown = true;
            if (IsWall (GetCode (x, y, Directions.UP, map)))
                wallUp = true;
            if (IsWall (GetCode (x, y, Directions.LEFT, map)))
                wallLeft = true;
            if (IsWall (GetCode (x, y, Directions.RIGHT, map)))
                wallRight = true;

            // The sixteen tests cover every combination once, so each cable cell creates exactly
            // one wall and, through CreateWall, one floor.
            if (wallDown == false && wallUp == false && wallLeft == false && wallRight == false) { CreateWall (x, y, index, map, "0", 000); }

            // A single connection below gives rotation 180, above 0, left -90, right +90.
            if (wallDown == true && wallUp == false && wallLeft == false && wallRight == false) { CreateWall (x, y, index, map, "1", 180); }
            if (wallDown == false && wallUp == true && wallLeft == false && wallRight == false) { CreateWall (x, y, index, map, "1", 000); }
            if (wallDown == false && wallUp == false && wallLeft == true && wallRight == false) { CreateWall (x, y, index, map, "1", -90); }
            if (wallDown == false && wallUp == false && wallLeft == false && wallRight == true) { CreateWall (x, y, index, map, "1", +90); }

            // Straight pieces: up and down use 0, left and right use -90.
            if (wallDown == true && wallUp == true && wallLeft == false && wallRight == false) { CreateWall (x, y, index, map, "2a", 000); }
            if (wallDown == false && wallUp == false && wallLeft == true && wallRight == true) { CreateWall (x, y, index, map, "2a", -90); }

            // Only the corner pieces ask for a curved floor. For those, InstantiateFloor picks the
            // floor shape from VOID neighbours, independently of the wall connections.
            if (wallDown == true && wallUp == false && wallLeft == true && wallRight == false) { CreateWall (x, y, index, map, "2b", +90, true); }
            if (wallDown == true && wallUp == false && wallLeft == false && wallRight == true) { CreateWall (x, y, index, map, "2b", 000, true); }
            if (wallDown == false && wallUp == true && wallLeft == false && wallRight == true) { CreateWall (x, y, index, map, "2b", -90, true); }
            if (wallDown == false && wallUp == true && wallLeft == true && wallRight == false) { CreateWall (x, y, index, map, "2b", 180, true); }

            // T pieces follow the missing side: no up gives 180, no left +90, no down 0, no right
            // -90.
            if (wallDown == true && wallUp == false && wallLeft == true && wallRight == true) { CreateWall (x, y, index, map, "3", 180); }
            if (wallDown == true && wallUp == true && wallLeft == false && wallRight == true) { CreateWall (x, y, index, map, "3", +90); }
            if (wallDown == false && wallUp == true && wallLeft == true && wallRight == true) { CreateWall (x, y, index, map, "3", 000); }
            if (wallDown == true && wallUp == true && wallLeft == true && wallRight == false) { CreateWall (x, y, index, map, "3", -90); }

            if (wallDown == true && wallUp == true && wallLeft == true && wallRight == true) { CreateWall (x, y, index, map, "4", 000); }
        }

        /// <summary>
        /// Instantiates "Wall {specie}" at the cell, parents it under "walls", then always lays a
        /// floor under it. The curved flag is passed on to InstantiateFloor.
        /// </summary>
        private static void CreateWall (int x, int y, int index, Info map, string specie, float rotation, bool curved = false) {
            // Loads "Wall {specie}" for the map's element type, e.g. "Elements/{type}/Wall 2b", at
            // world (x, 0, y), turned by rotation about y.
            GameObject wall = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Wall {1}", FaseControl.fase.maps[index].type, specie)), new Vector3 (x, 0, y), Quaternion.Euler (new Vector3 (0, rotation, 0)));

            GameObject wallsHolder;

            if ((map.mapsHolder.transform.Find ("walls")) == null) {
                wallsHolder = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                wallsHolder.name = "walls";
                wallsHolder.transform.parent = map.mapsHolder.transform;
            } else {
                wallsHolder = map.mapsHolder.transform.Find ("walls").gameObject;
            }

            wall.transform.parent = wallsHolder.transform;
            // The name uses the wall's zero-based position in the "walls" holder. The floor is
            // laid after the wall, so every cable cell ends up with both.
            wall.name = "wall " + (wallsHolder.transform.childCount - 1);
            InstantiateFloor (x, y, index, map, curved);
        }

        /// <summary>
        /// Builds a coloured terminal: the prefab "Terminal {terminalType}", two light objects
        /// parented to it, and a TerminalControl wired to those lights. The terminal cell then gets
        /// a floor, and its code is replaced by the generic TERMINAL.
        /// </summary>
        private static void InstantiateTerminal (int x, int y, int index, Info map, int rotation, int terminalType) {
            GameObject terminal = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Terminal {1}", FaseControl.fase.maps[index].type, terminalType)), new Vector3 (x, 0, y), Quaternion.Euler (new Vector3 (0, rotation, 0)));

            GameObject terminalsHolder;

            if ((map.mapsHolder.transform.Find ("terminals")) == null) {
                terminalsHolder = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                terminalsHolder.name = "terminals";
                terminalsHolder.transform.parent = map.mapsHolder.transform;
            } else {
                terminalsHolder = map.mapsHolder.transform.Find ("terminals").gameObject;
            }

            terminal.transform.parent = terminalsHolder.transform;
            terminal.name = "terminal " + (terminalsHolder.transform.childCount - 1);

            // If rotation is not one of the four table values, the offsets stay zero and dir stays
            // NONE. MountMap only passes 180, -90, 0 and 90.
            Vector2 frontOffset = new Vector2 ();
            Vector2 light1 = new Vector2 ();
            Vector2 light2 = new Vector2 ();
            Directions dir = Directions.NONE;

            // The TerminalControl position is the cell in front of the terminal, given by
            // frontOffset, and dir points from that cell back to the terminal. For an up terminal
            // (rotation 180) at (4, 2), the position is (4, 3) and dir is DOWN.
            if (rotation == 180) {
                frontOffset = new Vector2 (0f, 1f);
                light1 = new Vector2 (0.16f, -0.113f);
                light2 = new Vector2 (-0.16f, -0.113f);
                dir = Directions.DOWN;
            }
            if (rotation == -90) {
                light1 = new Vector2 (-0.113f, 0.16f);
                light2 = new Vector2 (-0.113f, -0.16f);
                frontOffset = new Vector2 (1f, 0f);
                dir = Directions.LEFT;
            }
            if (rotation == 0) {
                light1 = new Vector2 (0.16f, 0.113f);
                light2 = new Vector2 (-0.16f, 0.113f);
                frontOffset = new Vector2 (0f, -1f);
                dir = Directions.UP;
            }
            if (rotation == 90) {
                light1 = new Vector2 (0.113f, 0.16f);
                light2 = new Vector2 (0.113f, -0.16f);
                frontOffset = new Vector2 (-1f, 0f);
                dir = Directions.RIGHT;
            }

            // Both lights are created at the terminal's height with no rotation, offset within the
            // cell. For rotation 180 at (4, 2) they sit at (4.16, 0, 1.887) and (3.84, 0, 1.887).
            GameObject terminalLight1 = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Terminal Lights", FaseControl.fase.maps[index].type)), new Vector3 (x + light1.x, 0, y + light1.y), Quaternion.Euler (Vector3.zero));
            GameObject terminalLight2 = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Terminal Lights", FaseControl.fase.maps[index].type)), new Vector3 (x + light2.x, 0, y + light2.y), Quaternion.Euler (Vector3.zero));

            terminalLight1.transform.SetParent (terminal.transform);
            terminalLight2.transform.SetParent (terminal.transform);

            // The first light is flagged red and the second green, and the TerminalControl keeps a
            // reference to each in the field of the same colour.
            terminalLight1.GetComponent<TerminalLightControl> ().red = true;
            terminalLight2.GetComponent<TerminalLightControl> ().green = true;
            terminal.GetComponent<TerminalControl> ().red = terminalLight1.GetComponent<TerminalLightControl> ();
            terminal.GetComponent<TerminalControl> ().green = terminalLight2.GetComponent<TerminalLightControl> ();
            terminal.GetComponent<TerminalControl> ().position = new Vector2 (x + frontOffset.x, y + frontOffset.y);
            terminal.GetComponent<TerminalControl> ().direction = dir;
            terminal.GetComponent<TerminalControl> ().type = terminalType;

            map.terminals.Add (terminal.GetComponent<TerminalControl> ());

            // The floor is laid while the cell still holds the coloured code. InstantiateFloor is
            // called without curved, so it reads no codes anyway.
            InstantiateFloor (x, y, index, map);
            // After this the cell reads TERMINAL, which IsWall still accepts, so a cable mounted
            // later next to it still connects.
            SetCode (x, y, Codes.TERMINAL, map);
        }

        /// <summary>
        /// Builds a battery, the object carrying the PlayerController: prefab "Battery
        /// {batteryType}" in the "players" holder, with its grid position, facing, colour type,
        /// player number, mask and speed set. A floor is then laid under it and the cell is
        /// rewritten to BATTERY.
        /// </summary>
        private static void InstantiateBattery (int x, int y, int index, Info map, int rotation, int batteryType) {
            GameObject battery = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Battery {1}", FaseControl.fase.maps[index].type, batteryType)), new Vector3 (x, 0, y), Quaternion.Euler (new Vector3 (0, rotation, 0)));

            GameObject playersHolder;

            if ((map.mapsHolder.transform.Find ("players")) == null) {
                playersHolder = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                playersHolder.name = "players";
                playersHolder.transform.parent = map.mapsHolder.transform;
            } else {
                playersHolder = map.mapsHolder.transform.Find ("players").gameObject;
            }

            battery.transform.parent = playersHolder.transform;
            // childCount includes this battery, so the first one becomes "player 0".
            battery.name = "player " + (playersHolder.transform.childCount - 1);

            battery.GetComponent<PlayerController> ().position = new Vector2 (x, y);
            // (-1, -1) lies outside every map, so it never equals a real cell.
            battery.GetComponent<PlayerController> ().busyPosition = Vector2.one * -1;
            // Read after reparenting, so this is the battery's position relative to the players
            // holder, not its grid cell.
            battery.GetComponent<PlayerController> ().currentPosition = battery.transform.localPosition;
            // Players are numbered in the order MountMap reaches them: column by column from the
            // left, bottom to top within a column. The third battery found gets 2.
            battery.GetComponent<PlayerController> ().playerNumber = playersHolder.transform.childCount - 1;
            battery.GetComponent<PlayerController> ().type = batteryType;
            // batteryType runs from 1 to 5, so the save array is read at 0 to 4. A stored value of
            // 0 keeps the prefab's own mask sprite; any other value is used as an index into
            // MaskManager's masks.
            if (SaveManager.save.selectedMask[batteryType - 1] > 0) {
                battery.GetComponent<PlayerController> ().mask.sprite = MaskManager.instance.masks[SaveManager.save.selectedMask[batteryType - 1]].mask;
            }
            // Checked after the sprite is chosen, so a blocked mask is hidden whatever was
            // selected.
            if (SaveManager.save.maskBlocked) {
                battery.GetComponent<PlayerController> ().mask.enabled = false;
            }

            // Inverts the rotation table used in MountMap: 180 faces UP, -90 RIGHT, 0 DOWN, 90
            // LEFT.
            if (rotation == 180) {
                battery.GetComponent<PlayerController> ().facingDirection = Directions.UP;
            }
            if (rotation == -90) {
                battery.GetComponent<PlayerController> ().facingDirection = Directions.RIGHT;
            }
            if (rotation == 0) {
                battery.GetComponent<PlayerController> ().facingDirection = Directions.DOWN;
            }
            if (rotation == 90) {
                battery.GetComponent<PlayerController> ().facingDirection = Directions.LEFT;
            }

            map.players.Add (battery.GetComponent<PlayerController> ());

            InstantiateFloor (x, y, index, map);
            // IsWall does not accept BATTERY, so cables next to a battery do not connect to it.
            SetCode (x, y, Codes.BATTERY, map);

            // gameSpeed 0, 1 and 2 give speed and target speed 5, 13 and 20; any other value
            // leaves the prefab defaults. Energy blocks use the same three values.
            if (SaveManager.save.gameSpeed == 0) {
                battery.GetComponent<PlayerController> ().speed = 5;
                battery.GetComponent<PlayerController> ().targetSpeed = 5;
            }
            if (SaveManager.save.gameSpeed == 1) {
                battery.GetComponent<PlayerController> ().speed = 13;
                battery.GetComponent<PlayerController> ().targetSpeed = 13;
            }
            if (SaveManager.save.gameSpeed == 2) {
                battery.GetComponent<PlayerController> ().speed = 20;
                battery.GetComponent<PlayerController> ().targetSpeed = 20;
            }

        }

        /// <summary>
        /// Builds a gear: prefab "Gear CW" or "Gear CCW", a facing from the gear rotation table,
        /// the clockwise flag, and a speed scaled by gameSpeed. The cell is rewritten to GEAR
        /// before its floor is laid. The order does not matter here, because a plain floor reads no
        /// codes.
        /// </summary>
        private static void InstantiateGear (int x, int y, int index, Info map, int rotation, bool clockwise) {
            string specie; /// clock
            if (clockwise == true) {
                specie = "CW";
            } else {
                specie = "CCW";
            }
            GameObject engrenagem = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Gear {1}", FaseControl.fase.maps[index].type, specie)), new Vector3 (x, 0, y), Quaternion.Euler (new Vector3 (0, rotation, 0)));

            GameObject gearsHolder;

            if ((map.mapsHolder.transform.Find ("gears")) == null) {
                gearsHolder = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                gearsHolder.name = "gears";
                gearsHolder.transform.parent = map.mapsHolder.transform;
            } else {
                gearsHolder = map.mapsHolder.transform.Find ("gears").gameObject;
            }

            engrenagem.transform.parent = gearsHolder.transform;
            engrenagem.name = "gear " + (gearsHolder.transform.childCount - 1);

            engrenagem.GetComponent<GearControl> ().position = new Vector2 (x, y);
            // 0 faces UP, 90 RIGHT, 180 DOWN, 270 LEFT; other angles leave the prefab's facing.
            if (rotation == 0) {
                engrenagem.GetComponent<GearControl> ().facing = Directions.UP;
            }
            if (rotation == 90) {
                engrenagem.GetComponent<GearControl> ().facing = Directions.RIGHT;
            }
            if (rotation == 180) {
                engrenagem.GetComponent<GearControl> ().facing = Directions.DOWN;
            }
            if (rotation == 270) {
                engrenagem.GetComponent<GearControl> ().facing = Directions.LEFT;
            }
            engrenagem.GetComponent<GearControl> ().clockwise = clockwise;
            // Called only after facing and clockwise are assigned, so it sees this gear's final
            // settings.
            engrenagem.GetComponent<GearControl> ().GetDeltaByDirection ();

            map.gears.Add (engrenagem.GetComponentInChildren<GearControl> ());

            SetCode (x, y, Codes.GEAR, map);
            InstantiateFloor (x, y, index, map);

            // Speeds are 180, 468 and 720 for gameSpeed 0, 1 and 2. These are six times 30, 78 and
            // 120, which are themselves six times the battery speeds 5, 13 and 20.
            if (SaveManager.save.gameSpeed == 0) {
                engrenagem.GetComponent<GearControl> ().speed = 30 * 6;
            }
            if (SaveManager.save.gameSpeed == 1) {
                engrenagem.GetComponent<GearControl> ().speed = 78 * 6;
            }
            if (SaveManager.save.gameSpeed == 2) {
                engrenagem.GetComponent<GearControl> ().speed = 120 * 6;
            }
        }

        /// <summary>
        /// Places an energy block from the decoded map. The cell already reads ENERGY_BLOCK from
        /// the texture, so no code is written. The block gets a floor under it and joins
        /// map.energyBlocks.
        /// </summary>
        private static void InstantiateEnergyBlock (int x, int y, int index, Info map) {
            GameObject caixa = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/EnergyBlock", FaseControl.fase.maps[index].type)), new Vector3 (x, 0, y), Quaternion.Euler (Vector3.zero));

            GameObject energyBlocksHolder;

            // Energy blocks share the "mobileWalls" holder with those made by
            // InstantiateEnergyBlockDinamic, so both kinds are numbered together as "wall N".
            if ((map.mapsHolder.transform.Find ("mobileWalls")) == null) {
                energyBlocksHolder = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                energyBlocksHolder.name = "mobileWalls";
                energyBlocksHolder.transform.parent = map.mapsHolder.transform;
            } else {
                energyBlocksHolder = map.mapsHolder.transform.Find ("mobileWalls").gameObject;
            }

            caixa.transform.parent = energyBlocksHolder.transform;
            caixa.name = "wall " + (energyBlocksHolder.transform.childCount - 1);

            caixa.GetComponent<BlockController> ().position = new Vector2 (x, y);
            // Same off-map sentinel as for batteries.
            caixa.GetComponent<BlockController> ().busyPosition = Vector2.one * -1;
            map.energyBlocks.Add (caixa.GetComponent<BlockController> ());
            // The floor is laid under the block's starting cell; the dynamic version lays none.
            InstantiateFloor (x, y, index, map);

            if (SaveManager.save.gameSpeed == 0) {
                caixa.GetComponent<BlockController> ().speed = 5;
                caixa.GetComponent<BlockController> ().targetSpeed = 5;
            }
            if (SaveManager.save.gameSpeed == 1) {
                caixa.GetComponent<BlockController> ().speed = 13;
                caixa.GetComponent<BlockController> ().targetSpeed = 13;
            }
            if (SaveManager.save.gameSpeed == 2) {
                caixa.GetComponent<BlockController> ().speed = 20;
                caixa.GetComponent<BlockController> ().targetSpeed = 20;
            }
        }

        /// <summary>
        /// Adds an energy block during play and returns its BlockController through block. It first
        /// destroys every entry in the current map's arrows list. It then creates the block with an
        /// arrow and a glow as children and records both in map.arrows. When map is the current
        /// map, the list afterwards holds only this block's two markers.
        /// </summary>
        public static void InstantiateEnergyBlockDinamic (int x, int y, int index, Info map, out BlockController block) {
            // The do-while inside the count test removes index 0 until the list is empty. Each
            // object leaves the list at once but is only destroyed after the current update.
            if (MapManager.instance.map.arrows.Count > 0) {
                do {
                    GameObject.Destroy (MapManager.instance.map.arrows[0]);
                    MapManager.instance.map.arrows.RemoveAt (0);
                }
                while (MapManager.instance.map.arrows.Count > 0);
            }
            GameObject caixa = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/EnergyBlock", FaseControl.fase.maps[index].type)), new Vector3 (x, 0, y), Quaternion.Euler (Vector3.zero));

            // Arrow and glow sit 0.6 below the block and are parented to it, so they move with it
            // and are destroyed along with it.
            GameObject arrow = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Arrow", FaseControl.fase.maps[index].type)), new Vector3 (x, -0.6f, y), Quaternion.Euler (Vector3.zero));
            GameObject glow = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/EnergyBlockGlow", FaseControl.fase.maps[index].type)), new Vector3 (x, -0.6f, y), Quaternion.Euler (Vector3.zero));

            arrow.transform.SetParent (caixa.transform);
            glow.transform.SetParent (caixa.transform);

            map.arrows.Add (arrow);
            map.arrows.Add (glow);

            GameObject energyBlocksHolder;

            if ((map.mapsHolder.transform.Find ("mobileWalls")) == null) {
                energyBlocksHolder = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                energyBlocksHolder.name = "mobileWalls";
                energyBlocksHolder.transform.parent = map.mapsHolder.transform;
            } else {
                energyBlocksHolder = map.mapsHolder.transform.Find ("mobileWalls").gameObject;
            }

            caixa.transform.parent = energyBlocksHolder.transform;
            caixa.name = "wall " + (energyBlocksHolder.transform.childCount - 1);
            caixa.GetComponent<BlockController> ().position = new Vector2 (x, y);
            caixa.GetComponent<BlockController> ().busyPosition = Vector2.one * -1;
            // The caller receives the same controller instance that map.energyBlocks holds.
            block = caixa.GetComponent<BlockController> ();
            map.energyBlocks.Add (caixa.GetComponent<BlockController> ());

            // InstantiateEnergyBlock relies on the decoded code. This method writes ENERGY_BLOCK
            // itself, so later GetCode calls on the cell report the block whatever the cell held
            // before.
            SetCode (x, y, Codes.ENERGY_BLOCK, map);

            if (SaveManager.save.gameSpeed == 0) {
                caixa.GetComponent<BlockController> ().speed = 5;
                caixa.GetComponent<BlockController> ().targetSpeed = 5;
            }
            if (SaveManager.save.gameSpeed == 1) {
                caixa.GetComponent<BlockController> ().speed = 13;
                caixa.GetComponent<BlockController> ().targetSpeed = 13;
            }
            if (SaveManager.save.gameSpeed == 2) {
                caixa.GetComponent<BlockController> ().speed = 20;
                caixa.GetComponent<BlockController> ().targetSpeed = 20;
            }
        }

        /// <summary>
        /// Builds a falling floor, which is the only floor on its cell. Its own FloorControl is
        /// registered in map.floors alongside the FallingFloorControl in map.fallingFloors, and no
        /// separate floor is laid. RemoveElement undoes both registrations.
        /// </summary>
        private static void InstantiateFallingFloor (int x, int y, int index, Info map) {
            GameObject floor = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Falling Floor", FaseControl.fase.maps[index].type)), new Vector3 (x, 0, y), Quaternion.Euler (Vector3.zero));

            GameObject fallingFloorsHolder;

            if ((map.mapsHolder.transform.Find ("fallingFloors")) == null) {
                fallingFloorsHolder = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                fallingFloorsHolder.name = "fallingFloors";
                fallingFloorsHolder.transform.parent = map.mapsHolder.transform;
            } else {
                fallingFloorsHolder = map.mapsHolder.transform.Find ("fallingFloors").gameObject;
            }

            floor.transform.parent = fallingFloorsHolder.transform;
            floor.name = "fallingFloor " + (fallingFloorsHolder.transform.childCount - 1);
            floor.GetComponentInChildren<FallingFloorControl> ().position = new Vector2 (x, y);
            // The falling floor keeps a link to the FloorControl inside its own prefab. That is
            // the entry RemoveElement later removes from map.floors.
            floor.GetComponentInChildren<FallingFloorControl> ().floorControl = floor.GetComponentInChildren<FloorControl> ();
            floor.GetComponentInChildren<FloorControl> ().position = new Vector2 (x, y);

            map.fallingFloors.Add (floor.GetComponentInChildren<FallingFloorControl> ());
            map.floors.Add (floor.GetComponentInChildren<FloorControl> ());

            // Speeds 6, 15.6 and 24 are 1.2 times the battery speeds 5, 13 and 20. Other gameSpeed
            // values keep the prefab's speed.
            if (SaveManager.save.gameSpeed == 0) {
                floor.GetComponentInChildren<FallingFloorControl> ().speed = 6;
            }
            if (SaveManager.save.gameSpeed == 1) {
                floor.GetComponentInChildren<FallingFloorControl> ().speed = 15.6f;
            }
            if (SaveManager.save.gameSpeed == 2) {
                floor.GetComponentInChildren<FallingFloorControl> ().speed = 24;
            }
        }

        /// <summary>
        /// Shapes a yellow duct from which orthogonal neighbours are also yellow ducts. The flags
        /// are named for the opposite side: a duct below sets up, above sets down, to the left sets
        /// right, to the right sets left. Pieces follow the cable scheme: "0" alone, "1" one
        /// neighbour, "2a" straight, "2b" corner with a curved floor.
        /// </summary>
        private static void InstantiateYellowDuct (int x, int y, int index, Info map) {
            bool up = false;
            bool right = false;
            bool down = false;
            bool left = false;

            if (GetCode (x, y, Directions.DOWN, map) == Codes.YELLOW_DUCT) { up = true; }
            if (GetCode (x, y, Directions.UP, map) == Codes.YELLOW_DUCT) { down = true; }
            if (GetCode (x, y, Directions.LEFT, map) == Codes.YELLOW_DUCT) { right = true; }
            if (GetCode (x, y, Directions.RIGHT, map) == Codes.YELLOW_DUCT) { left = true; }

            // Cells with three or four duct neighbours match no test, so they get neither a duct
            // nor a floor.
            if (up == false && down == false && right == false && left == false) { CreateYellowDuct (x, y, index, map, "0", 000); }

            // Example: a single duct neighbour below sets up and picks "1" at 180; a single one
            // above picks "1" at 0.
            if (up == true && down == false && right == false && left == false) { CreateYellowDuct (x, y, index, map, "1", 180); }
            if (up == false && down == true && right == false && left == false) { CreateYellowDuct (x, y, index, map, "1", 000); }
            if (up == false && down == false && right == true && left == false) { CreateYellowDuct (x, y, index, map, "1", -90); }
            if (up == false && down == false && right == false && left == true) { CreateYellowDuct (x, y, index, map, "1", +90); }

            if (up == true && down == true && right == false && left == false) { CreateYellowDuct (x, y, index, map, "2a", 000); }
            if (up == false && down == false && right == true && left == true) { CreateYellowDuct (x, y, index, map, "2a", -90); }

            // Corners, by their two flags: up with right gives +90, up with left 0, down with left
            // -90, down with right 180.
            if (up == true && down == false && right == true && left == false) { CreateYellowDuct (x, y, index, map, "2b", +90, true); }
            if (up == true && down == false && right == false && left == true) { CreateYellowDuct (x, y, index, map, "2b", 000, true); }
            if (up == false && down == true && right == false && left == true) { CreateYellowDuct (x, y, index, map, "2b", -90, true); }
            if (up == false && down == true && right == true && left == false) { CreateYellowDuct (x, y, index, map, "2b", 180, true); }
        }

        /// <summary>
        /// Places "Yellow Duct {specie}", registers its YellowDuctControl, and fills the
        /// controller's two entry and exit pairs from the rotation. It then lays the floor, which
        /// is curved only for corners.
        /// </summary>
        private static void CreateYellowDuct (int x, int y, int index, Info map, string specie, float rotation, bool curved = false) {
            GameObject yellowDuct = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Yellow Duct {1}", FaseControl.fase.maps[index].type, specie)), new Vector3 (x, 0, y), Quaternion.Euler (new Vector3 (0, rotation, 0)));

            GameObject yellowDuctHolder;

            if ((map.mapsHolder.transform.Find ("yellowDuct")) == null) {
                yellowDuctHolder = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                yellowDuctHolder.name = "yellowDuct";
                yellowDuctHolder.transform.parent = map.mapsHolder.transform;
            } else {
                yellowDuctHolder = map.mapsHolder.transform.Find ("yellowDuct").gameObject;
            }

            yellowDuct.transform.parent = yellowDuctHolder.transform;
            yellowDuct.name = "yellowDuct " + (yellowDuctHolder.transform.childCount - 1);

            // Registered before its routes are filled in; the same component instance receives
            // them below.
            map.yellowDucts.Add (yellowDuct.GetComponent<YellowDuctControl> ());

            // Straight pieces get rotate false and two pass-through routes, one for each way along
            // the duct, in which entry and exit are the same direction.
            if (specie == "1" || specie == "2a") {
                Directions direction1_entry = Directions.NONE;
                Directions direction1_exit = Directions.NONE;
                Directions direction2_entry = Directions.NONE;
                Directions direction2_exit = Directions.NONE;

                // For rotation 180, both routes run vertically: DOWN to DOWN and UP to UP.
                // Rotation 0 gives the same vertical pair swapped, while -90 and 90 give the two
                // horizontal pairs.
                if (rotation == 180) {
                    //up
                    direction1_entry = Directions.DOWN;
                    direction1_exit = Directions.DOWN;
                    direction2_entry = Directions.UP;
                    direction2_exit = Directions.UP;
                }

                if (rotation == -90) {
                    //right
                    direction1_entry = Directions.LEFT;
                    direction1_exit = Directions.LEFT;
                    direction2_entry = Directions.RIGHT;
                    direction2_exit = Directions.RIGHT;
                }

                if (rotation == 0) {
                    //down
                    direction1_entry = Directions.UP;
                    direction1_exit = Directions.UP;
                    direction2_entry = Directions.DOWN;
                    direction2_exit = Directions.DOWN;
                }

                if (rotation == 90) {
                    //left
                    direction1_entry = Directions.RIGHT;
                    direction1_exit = Directions.RIGHT;
                    direction2_entry = Directions.LEFT;
                    direction2_exit = Directions.LEFT;
                }

                yellowDuct.GetComponent<YellowDuctControl> ().position = new Vector2 (x, y);
                yellowDuct.GetComponent<YellowDuctControl> ().direction1_entry = direction1_entry;
                yellowDuct.GetComponent<YellowDuctControl> ().direction1_exit = direction1_exit;
                yellowDuct.GetComponent<YellowDuctControl> ().direction2_entry = direction2_entry;
                yellowDuct.GetComponent<YellowDuctControl> ().direction2_exit = direction2_exit;
                yellowDuct.GetComponent<YellowDuctControl> ().rotate = false;
            } else {
                // Every other specie takes this branch with rotate true, which includes "0" as
                // well as the "2b" corners. Each route enters from one side and leaves by a
                // perpendicular one; for rotation 0 they are LEFT to DOWN and UP to RIGHT.
                Directions direction1_entry = Directions.NONE;
                Directions direction1_exit = Directions.NONE;
                Directions direction2_entry = Directions.NONE;
                Directions direction2_exit = Directions.NONE;

                if (rotation == 180) {
                    direction1_entry = Directions.DOWN;
                    direction1_exit = Directions.LEFT;
                    direction2_entry = Directions.RIGHT;
                    direction2_exit = Directions.UP;
                }

                if (rotation == -90) {
                    direction1_entry = Directions.DOWN;
                    direction1_exit = Directions.RIGHT;
                    direction2_entry = Directions.LEFT;
                    direction2_exit = Directions.UP;
                }

                if (rotation == 0) {
                    direction1_entry = Directions.LEFT;
                    direction1_exit = Directions.DOWN;
                    direction2_entry = Directions.UP;
                    direction2_exit = Directions.RIGHT;
                }

                if (rotation == 90) {
                    direction1_entry = Directions.RIGHT;
                    direction1_exit = Directions.DOWN;
                    direction2_entry = Directions.UP;
                    direction2_exit = Directions.LEFT;
                }

                yellowDuct.GetComponent<YellowDuctControl> ().position = new Vector2 (x, y);
                yellowDuct.GetComponent<YellowDuctControl> ().direction1_entry = direction1_entry;
                yellowDuct.GetComponent<YellowDuctControl> ().direction1_exit = direction1_exit;
                yellowDuct.GetComponent<YellowDuctControl> ().direction2_entry = direction2_entry;
                yellowDuct.GetComponent<YellowDuctControl> ().direction2_exit = direction2_exit;
                yellowDuct.GetComponent<YellowDuctControl> ().rotate = true;
            }

            // curved is true only for the "2b" calls, so only corner ducts get a floor shape
            // chosen by InstantiateFloor.
            InstantiateFloor (x, y, index, map, curved);
        }

        /// <summary>
        /// Chooses between the two purple pieces by looking at the neighbour in the direction the
        /// code names. If that neighbour is another purple cell, the "MetroWay Down" piece is used;
        /// otherwise the "MetroWay Entry" piece is. The neighbour may hold the generic PURPLE_DUCT
        /// if already mounted, or the same directional code if not yet reached, so the choice does
        /// not depend on mounting order.
        /// </summary>
        private static void InstantiateMetroWay (int x, int y, int index, Info map, int rotation) {
            Codes code;
            if (rotation == 180) {
                code = GetCode (x, y, Directions.UP, map);
                // Example: PURPLE_DUCT_U cells at (3, 4) and (3, 5). (3, 4) is mounted first, sees
                // PURPLE_DUCT_U above it and becomes a Down piece. (3, 5) looks at (3, 6) and, if
                // that is not purple, becomes an Entry.
                if (code == Codes.PURPLE_DUCT || code == Codes.PURPLE_DUCT_U) {
                    CreateMetroWayDown (x, y, index, map, rotation);
                } else {
                    CreateMetroWay (x, y, index, map, rotation);
                }
            }

            if (rotation == -90) {
                code = GetCode (x, y, Directions.RIGHT, map);
                if (code == Codes.PURPLE_DUCT || code == Codes.PURPLE_DUCT_R) {
                    CreateMetroWayDown (x, y, index, map, rotation);
                } else {
                    CreateMetroWay (x, y, index, map, rotation);
                }
            }

            if (rotation == 0) {
                code = GetCode (x, y, Directions.DOWN, map);
                if (code == Codes.PURPLE_DUCT || code == Codes.PURPLE_DUCT_D) {
                    CreateMetroWayDown (x, y, index, map, rotation);
                } else {
                    CreateMetroWay (x, y, index, map, rotation);
                }
            }

            if (rotation == 90) {
                code = GetCode (x, y, Directions.LEFT, map);
                if (code == Codes.PURPLE_DUCT || code == Codes.PURPLE_DUCT_L) {
                    CreateMetroWayDown (x, y, index, map, rotation);
                } else {
                    CreateMetroWay (x, y, index, map, rotation);
                }
            }
        }

        /// <summary>
        /// Builds the entry piece and gives its MetroWayControl the cell, a direction, and a facing
        /// opposite to that direction. Only entry pieces are added to map.metros.
        /// </summary>
        private static void CreateMetroWay (int x, int y, int index, Info map, int rotation) {

            GameObject metro = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/MetroWay Entry", FaseControl.fase.maps[index].type)), new Vector3 (x, 0, y), Quaternion.Euler (new Vector3 (0, rotation, 0)));

            GameObject metroHolder;

            if ((map.mapsHolder.transform.Find ("metros")) == null) {
                metroHolder = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                metroHolder.name = "metros";
                metroHolder.transform.parent = map.mapsHolder.transform;
            } else {
                metroHolder = map.mapsHolder.transform.Find ("metros").gameObject;
            }

            metro.transform.parent = metroHolder.transform;
            metro.name = "metros " + (metroHolder.transform.childCount - 1);
            Directions direction = Directions.NONE;
            Directions facingDirection = Directions.NONE;

            // The direction is the side named by the code, and facingDirection is its opposite:
            // for rotation 180, direction is UP and facing is DOWN. Other angles leave both NONE.
            if (rotation == 180) {
                //up
                facingDirection = Directions.DOWN;
                direction = Directions.UP;
            }

            if (rotation == -90) {
                //right
                facingDirection = Directions.LEFT;
                direction = Directions.RIGHT;
            }

            if (rotation == 0) {
                facingDirection = Directions.UP;
                direction = Directions.DOWN;
            }

            if (rotation == 90) {
                facingDirection = Directions.RIGHT;
                direction = Directions.LEFT;
            }

            metro.GetComponent<MetroWayControl> ().position = new Vector2 (x, y);
            metro.GetComponent<MetroWayControl> ().direction = direction;
            metro.GetComponent<MetroWayControl> ().facingDirection = facingDirection;

            map.metros.Add (metro.GetComponent<MetroWayControl> ());

            InstantiateFloor (x, y, index, map);
            // Both metro pieces rewrite the cell to PURPLE_DUCT, which InstantiateMetroWay accepts
            // when it looks at an already mounted neighbour.
            SetCode (x, y, Codes.PURPLE_DUCT, map);
        }

        /// <summary>
        /// Builds the other piece. It sets no controller fields and is not added to map.metros, but
        /// it still gets a floor and the PURPLE_DUCT code.
        /// </summary>
        private static void CreateMetroWayDown (int x, int y, int index, Info map, int rotation) {

            GameObject metro = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/MetroWay Down", FaseControl.fase.maps[index].type)), new Vector3 (x, 0, y), Quaternion.Euler (new Vector3 (0, rotation, 0)));

            GameObject metroHolder;

            if ((map.mapsHolder.transform.Find ("metros")) == null) {
                metroHolder = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                metroHolder.name = "metros";
                metroHolder.transform.parent = map.mapsHolder.transform;
            } else {
                metroHolder = map.mapsHolder.transform.Find ("metros").gameObject;
            }

            metro.transform.parent = metroHolder.transform;
            metro.name = "metros " + (metroHolder.transform.childCount - 1);

            InstantiateFloor (x, y, index, map);
            SetCode (x, y, Codes.PURPLE_DUCT, map);
        }

        #region Faser
        /// <summary>
        /// Builds a faser from a middle cell whose two neighbours along one axis are also
        /// FASER_SIDES. It places a "Faser Wall" on each end cell and a "Rays" object on the middle
        /// cell, lays floors on all three cells, and writes FASER_WALL to the two ends. The
        /// vertical check comes first, then the horizontal one.
        /// </summary>
        private static void InstantiateFaserSides (int x, int y, int index, Info map) {
            // Relies on MountMap's order. For three cells in a column at y - 1, y and y + 1, the
            // lower end is visited first and, with nothing else around it, finds no pair. The
            // middle then builds everything and turns both ends into FASER_WALL, so the upper end
            // no longer matches FASER_SIDES when its turn comes. The middle cell keeps
            // FASER_SIDES.
            if (GetCode (x, y + 1, map) == Codes.FASER_SIDES && GetCode (x, y - 1, map) == Codes.FASER_SIDES) {
                GameObject parada1 = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Faser Wall", FaseControl.fase.maps[index].type)), new Vector3 (x, 0, y + 1), Quaternion.Euler (new Vector3 (0, 0, 0)));
                GameObject faser = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Rays", FaseControl.fase.maps[index].type)), new Vector3 (x, 0, y), Quaternion.Euler (new Vector3 (0, 0, 0)));
                GameObject parada2 = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Faser Wall", FaseControl.fase.maps[index].type)), new Vector3 (x, 0, y - 1), Quaternion.Euler (new Vector3 (0, 180, 0)));

                // All three cells get an ordinary floor here, since MountMap has no floor branch
                // for FASER_SIDES cells.
                InstantiateFloor (x, y + 1, index, map);
                InstantiateFloor (x, y, index, map);
                InstantiateFloor (x, y - 1, index, map);

                // IsWall accepts FASER_WALL, so cables next to either end connect to it.
                SetCode (x, y + 1, Codes.FASER_WALL, map);
                SetCode (x, y - 1, Codes.FASER_WALL, map);

                map.fasers.Add (faser.GetComponent<RaysControl> ());
                map.faserWalls.Add (parada1.GetComponent<FaserWallControl> ());
                map.faserWalls.Add (parada2.GetComponent<FaserWallControl> ());

                // Walls and rays are switched on as soon as they are built, before they are
                // parented and named.
                parada1.GetComponent<FaserWallControl> ().GoOn ();
                parada2.GetComponent<FaserWallControl> ().GoOn ();
                faser.GetComponent<RaysControl> ().GoOn (true);
                faser.GetComponent<RaysControl> ().position = new Vector2 (x, y);

                GameObject FaserSidesHolder;

                if ((map.mapsHolder.transform.Find ("switchs")) == null) {
                    FaserSidesHolder = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                    FaserSidesHolder.name = "switchs";
                    FaserSidesHolder.transform.parent = map.mapsHolder.transform;
                } else {
                    FaserSidesHolder = map.mapsHolder.transform.Find ("switchs").gameObject;
                }

                // The three objects share the "switchs" holder with faser switches, so numbering
                // runs across both. In an empty holder they become "faserWall 0", "faserWall 1"
                // and "Ray 2".
                parada1.transform.parent = FaserSidesHolder.transform;
                parada1.name = "faserWall " + (FaserSidesHolder.transform.childCount - 1);
                parada2.transform.parent = FaserSidesHolder.transform;
                parada2.name = "faserWall " + (FaserSidesHolder.transform.childCount - 1);
                faser.transform.parent = FaserSidesHolder.transform;
                faser.name = "Ray " + (FaserSidesHolder.transform.childCount - 1);
            }

            // Horizontal case: walls at x + 1 turned 90 and at x - 1 turned -90, with the rays
            // turned 90. The left end lies in an earlier column, and the middle rewrites both ends
            // just as in the vertical case.
            if (GetCode (x + 1, y, map) == Codes.FASER_SIDES && GetCode (x - 1, y, map) == Codes.FASER_SIDES) {
                GameObject parada1 = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Faser Wall", FaseControl.fase.maps[index].type)), new Vector3 (x + 1, 0, y), Quaternion.Euler (new Vector3 (0, 90, 0)));
                GameObject faser = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Rays", FaseControl.fase.maps[index].type)), new Vector3 (x, 0, y), Quaternion.Euler (new Vector3 (0, 90, 0)));
                GameObject parada2 = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Faser Wall", FaseControl.fase.maps[index].type)), new Vector3 (x - 1, 0, y), Quaternion.Euler (new Vector3 (0, -90, 0)));

                InstantiateFloor (x + 1, y, index, map);
                InstantiateFloor (x, y, index, map);
                InstantiateFloor (x - 1, y, index, map);

                SetCode (x + 1, y, Codes.FASER_WALL, map);
                SetCode (x - 1, y, Codes.FASER_WALL, map);

                map.fasers.Add (faser.GetComponent<RaysControl> ());
                map.faserWalls.Add (parada1.GetComponent<FaserWallControl> ());
                map.faserWalls.Add (parada2.GetComponent<FaserWallControl> ());

                parada1.GetComponent<FaserWallControl> ().GoOn ();
                parada2.GetComponent<FaserWallControl> ().GoOn ();
                faser.GetComponent<RaysControl> ().GoOn (true);
                faser.GetComponent<RaysControl> ().position = new Vector2 (x, y);

                GameObject FaserSidesHolder;

                if ((map.mapsHolder.transform.Find ("switchs")) == null) {
                    FaserSidesHolder = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                    FaserSidesHolder.name = "switchs";
                    FaserSidesHolder.transform.parent = map.mapsHolder.transform;
                } else {
                    FaserSidesHolder = map.mapsHolder.transform.Find ("switchs").gameObject;
                }

                parada1.transform.parent = FaserSidesHolder.transform;
                parada1.name = "faserWall " + (FaserSidesHolder.transform.childCount - 1);
                parada2.transform.parent = FaserSidesHolder.transform;
                parada2.name = "faserWall " + (FaserSidesHolder.transform.childCount - 1);
                faser.transform.parent = FaserSidesHolder.transform;
                faser.name = "Ray " + (FaserSidesHolder.transform.childCount - 1);
            }
        }

        /// <summary>
        /// Builds a faser switch. It marks the switch on, sets its facing and neighbouring
        /// switchPosition from the rotation, switches it on with GoOn and registers it. The cell is
        /// then rewritten to FASER_SWITCH before its floor is laid.
        /// </summary>
        private static void InstantiateFaserSwitch (int x, int y, int index, Info map, int rotation) {
            GameObject Faserswitch = Object.Instantiate (Resources.Load<GameObject> (string.Format ("Elements/{0}/Faser Switch", FaseControl.fase.maps[index].type)), new Vector3 (x, 0, y), Quaternion.Euler (new Vector3 (0, rotation, 0)));

            GameObject FaserSwitchHolder;

            if ((map.mapsHolder.transform.Find ("switchs")) == null) {
                FaserSwitchHolder = Object.Instantiate (Resources.Load<GameObject> ("DynamicObjects"), Vector3.zero, Quaternion.Euler (Vector3.zero));
                FaserSwitchHolder.name = "switchs";
                FaserSwitchHolder.transform.parent = map.mapsHolder.transform;
            } else {
                FaserSwitchHolder = map.mapsHolder.transform.Find ("switchs").gameObject;
            }

            Faserswitch.transform.parent = FaserSwitchHolder.transform;
            Faserswitch.name = "faserSwitch " + (FaserSwitchHolder.transform.childCount - 1);

            Faserswitch.GetComponent<FaserControl> ().position = new Vector2 (x, y);
            Faserswitch.GetComponent<FaserControl> ().on = true;

            // Facing maps 0 to DOWN, 90 to LEFT, 180 to UP and 270 to RIGHT.
            if (rotation == 0) {
                Faserswitch.GetComponent<FaserControl> ().facing = Directions.DOWN;
            }
            if (rotation == 90) {
                Faserswitch.GetComponent<FaserControl> ().facing = Directions.LEFT;
            }
            if (rotation == 180) {
                Faserswitch.GetComponent<FaserControl> ().facing = Directions.UP;
            }
            if (rotation == 270) {
                Faserswitch.GetComponent<FaserControl> ().facing = Directions.RIGHT;
            }

            // switchPosition is the neighbour opposite the facing: a switch at (5, 5) with
            // rotation 90 faces LEFT and gets (6, 5).
            if (rotation == 0) {
                Faserswitch.GetComponent<FaserControl> ().switchPosition = new Vector2 (x, y + 1);
            }
            if (rotation == 90) {
                Faserswitch.GetComponent<FaserControl> ().switchPosition = new Vector2 (x + 1, y);
            }
            if (rotation == 180) {
                Faserswitch.GetComponent<FaserControl> ().switchPosition = new Vector2 (x, y - 1);
            }
            if (rotation == 270) {
                Faserswitch.GetComponent<FaserControl> ().switchPosition = new Vector2 (x - 1, y);
            }

            // Called after on, position, facing and switchPosition are all set, so it sees their
            // final values.
            Faserswitch.GetComponent<FaserControl> ().GoOn ();
            map.faserSwitch.Add (Faserswitch.GetComponent<FaserControl> ());

            // IsWall accepts FASER_SWITCH, just as it accepts the directional codes this replaces.
            SetCode (x, y, Codes.FASER_SWITCH, map);
            InstantiateFloor (x, y, index, map);
        }

        #endregion

        #endregion
    }
}
