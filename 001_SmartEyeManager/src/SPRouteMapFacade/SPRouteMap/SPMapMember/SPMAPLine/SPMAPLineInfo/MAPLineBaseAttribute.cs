/*
 * Describes how a map line is drawn (colour, style, weight and opacity). It converts these into
 * the native BVMAP_LineOptions struct, which MAPLineInfo embeds when a line is created.
 */
using static SelraRix.BVMapAdapter;
using System.Runtime.InteropServices;

namespace SPRouteMapFacade.SPRouteMap.SPMapMember.SPMAPLine.SPMAPLineInfo
{
    public class MAPLineBaseAttribute
    {
        /// <summary>
        /// Values are stored as given, and no range check is made on weight or opacity.
        /// </summary>
        public MAPLineBaseAttribute(MAPLineColor lineColor, MAPLineStyle lineStyle, int lineWeight, float opactity)
        {
            this.LineColor = lineColor;
            this.LineStyle = lineStyle;
            this.LineWeight = lineWeight;
            this.Opacity = opactity;
        }

        //线段的颜色
        public MAPLineColor LineColor
        {
            get;
            set;
        }

        //线段的宽度
        public int LineWeight
        {
            get;
            set;
        }

        //线段透明度
        public float Opacity
        {
            get;
            set;
        }

        //线段的样式
        public MAPLineStyle LineStyle
        {
            get;
            set;
        }

        public BVMAP_LineOptions GetCMapLineOpetion()
        {
            BVMAP_LineOptions opetion = new BVMAP_LineOptions();
            opetion.fOpacity = this.Opacity;
            // The colour and style enums are passed as their integer values, so each enum member
            // must equal the matching native code.
            opetion.iColor = (int)this.LineColor;
            opetion.iSize = Marshal.SizeOf(typeof(BVMAP_LineOptions));
            opetion.iStyle = (int)this.LineStyle;
            opetion.iWeight = this.LineWeight;
            return opetion;
        }
    }
}
