namespace RenreVex.MapRelatedFunctions
{
    /// <summary>
    /// What a map cell holds, decoded from the level texture by MapFunctions.GetCodesByColor.
    /// NONE comes first so a cleared cell reads as empty. The _U/_R/_D/_L suffixes give the facing
    /// (up, right, down, left) and B/R/P/Y/G the colour (blue, red, purple, yellow, green).
    /// </summary>
    public enum Codes
    {
        NONE,
        /// <summary>Empty space: no floor, a piece entering it falls.</summary>
        VOID,
        /// <summary>
        /// The same cell as VOID under the name the pieces test. Off-grid reads and dropped trap
        /// floors give VOID, and PlayerController must see NO_FLOOR there for a piece to fall.
        /// </summary>
        NO_FLOOR = VOID,
        FLOOR,
        CABLE,
        ENERGY_BLOCK,
        PORTAL_DOWN,
        PORTAL_UP,
        TRAP_FLOOR,

        PURPLE_DUCT,
        PURPLE_DUCT_U,
        PURPLE_DUCT_R,
        PURPLE_DUCT_D,
        PURPLE_DUCT_L,
        YELLOW_DUCT,

        BATTERY,
        BATTERY_B_U,
        BATTERY_B_R,
        BATTERY_B_D,
        BATTERY_B_L,
        BATTERY_R_U,
        BATTERY_R_R,
        BATTERY_R_D,
        BATTERY_R_L,
        BATTERY_P_U,
        BATTERY_P_R,
        BATTERY_P_D,
        BATTERY_P_L,
        BATTERY_Y_U,
        BATTERY_Y_R,
        BATTERY_Y_D,
        BATTERY_Y_L,
        BATTERY_G_U,
        BATTERY_G_R,
        BATTERY_G_D,
        BATTERY_G_L,

        TERMINAL,
        TERMINAL_B_U,
        TERMINAL_B_R,
        TERMINAL_B_D,
        TERMINAL_B_L,
        TERMINAL_R_U,
        TERMINAL_R_R,
        TERMINAL_R_D,
        TERMINAL_R_L,
        TERMINAL_P_U,
        TERMINAL_P_R,
        TERMINAL_P_D,
        TERMINAL_P_L,
        TERMINAL_Y_U,
        TERMINAL_Y_R,
        TERMINAL_Y_D,
        TERMINAL_Y_L,
        TERMINAL_G_U,
        TERMINAL_G_R,
        TERMINAL_G_D,
        TERMINAL_G_L,

        GEAR,
        GEAR_CW_U,
        GEAR_CW_R,
        GEAR_CW_D,
        GEAR_CW_L,
        GEAR_CCW_U,
        GEAR_CCW_R,
        GEAR_CCW_D,
        GEAR_CCW_L,

        FASER_SWITCH,
        FASER_SWITCH_U,
        FASER_SWITCH_R,
        FASER_SWITCH_D,
        FASER_SWITCH_L,
        FASER_WALL,
        FASER_SIDES
    }
}
