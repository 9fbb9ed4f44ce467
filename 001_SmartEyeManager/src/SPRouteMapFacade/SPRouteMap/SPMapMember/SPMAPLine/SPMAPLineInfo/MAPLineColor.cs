/*
 * Numbers line colours from 0 upward, with the same names and values as MAPLineColor in
 * SPMapFacade.
 */
namespace SPRouteMapFacade.SPRouteMap.SPMapMember.SPMAPLine.SPMAPLineInfo
{
    public enum MAPLineColor
    {
         /// <summary>
         /// 0 marks no valid colour and the rest count on implicitly, so RED is 1 and GOLD is 16;
         /// inserting a member shifts every later value.
         /// </summary>
         BVMAP_COLOR_INVALID = 0,
	     BVMAP_COLOR_RED,
	     BVMAP_COLOR_BLUE,
	     BVMAP_COLOR_GREEN,
	     BVMAP_COLOR_ORANGE,
	     BVMAP_COLOR_YELLOW,
	     BVMAP_COLOR_BLACK,
        BVMAP_COLOR_CADETBLUE,
        BVMAP_COLOR_GRAY,
        BVMAP_COLOR_BROWN,
        BVMAP_COLOR_CYAN,
        BVMAP_COLOR_INDIANRED,
        BVMAP_COLOR_DARKVIOLET,
        BVMAP_COLOR_DODGERBLUE,
        BVMAP_COLOR_LIME,
        BVMAP_COLOR_TAN,
        BVMAP_COLOR_GOLD
    };
}
