/*
 * Holds the drawing style of a map line (colour, style, weight and opacity) and converts it to the
 * native BVMAP_LineOptions struct.
 */
using static SelraRix.BVMapAdapter;
using System.Runtime.InteropServices;

namespace SPMapFacade.SPMap.SPMapMember.SPMAPLine.SPMAPLineInfo
{
   public class MAPLineBaseAttribute
    {
       public MAPLineBaseAttribute(MAPLineColor lineColor,MAPLineStyle lineStyle,int lineWeight,float opactity)
       {
           this.LineColor = lineColor;
           this.LineStyle = lineStyle;
           this.LineWeight = lineWeight;
           this.Opacity = opactity;
       }

       public MAPLineColor LineColor { get; set; }
       public int LineWeight { get; set; }
       public float Opacity { get; set; }
       public MAPLineStyle LineStyle { get; set; }

       /// <summary>
       /// The enum values are passed as their underlying integers. The struct is built by value, so
       /// changing these properties later does not affect a struct that was already returned.
       /// </summary>
       public BVMAP_LineOptions GetCMapLineOpetion()
       {
           BVMAP_LineOptions bvmapLineOpetion = new BVMAP_LineOptions()
           {
               fOpacity = this.Opacity,
               iColor = (int)this.LineColor,
               iSize =Marshal.SizeOf(typeof(BVMAP_LineOptions)),//结构体大小
               iStyle = (int)this.LineStyle,
               iWeight = this.LineWeight
              

           };
           return bvmapLineOpetion;

       }

      
    }
}
