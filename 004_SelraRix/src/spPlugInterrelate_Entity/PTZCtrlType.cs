/*
 * Lists PTZ control commands with explicit consecutive values from 0 to 13: eight movement
 * directions first, then increment and decrement pairs for zoom, focus and aperture.
 */
namespace spPlugInterrelate_Entity
{
    public enum PTZCtrlType
    {
        GARNEMEX_PTZ_COMMAND_UP = 0,
        GARNEMEX_PTZ_COMMAND_DOWN = 1,
        GARNEMEX_PTZ_COMMAND_LEFT = 2,
        GARNEMEX_PTZ_COMMAND_RIGHT = 3,
        GARNEMEX_PTZ_COMMAND_LEFTTOP = 4,
        GARNEMEX_PTZ_COMMAND_RIGHTTOP = 5,
        GARNEMEX_PTZ_COMMAND_LEFTDOWN = 6,
        GARNEMEX_PTZ_COMMAND_RIGHTDOWN = 7,
        /// <summary>
        /// Each pair gives the even value to INC and the next odd value to DEC, so 8 and 9 are
        /// zoom.
        /// </summary>
        GARNEMEX_PTZ_COMMAND_ZOOM_INC = 8,
        GARNEMEX_PTZ_COMMAND_ZOOM_DEC = 9,
        GARNEMEX_PTZ_COMMAND_FOCUS_INC = 10,
        GARNEMEX_PTZ_COMMAND_FOCUS_DEC = 11,
        GARNEMEX_PTZ_COMMAND_APERTURE_INC = 12,
        GARNEMEX_PTZ_COMMAND_APERTURE_DEC = 13
    }
}
