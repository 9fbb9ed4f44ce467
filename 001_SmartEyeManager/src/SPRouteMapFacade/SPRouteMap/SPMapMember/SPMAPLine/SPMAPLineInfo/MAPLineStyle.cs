/*
 * Numbers line styles: 0 marks invalid, then SOLID is 1 and DASHED 2.
 */
namespace SPRouteMapFacade.SPRouteMap.SPMapMember.SPMAPLine.SPMAPLineInfo
{
    public enum MAPLineStyle
    {
        BVMAP_LINE_STYLE_INVALID = 0,
        BVMAP_LINE_STYLE_SOLID,
        BVMAP_LINE_STYLE_DASHED
    };
}
