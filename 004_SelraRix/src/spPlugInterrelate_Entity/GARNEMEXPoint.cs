/********************************************************************
	FileName:	VS2005/spPlugInterrelate_Entity/GARNEMEXPoint.cs
	Purpose:	提供插件联动/经纬度信息
*********************************************************************/

namespace spPlugInterrelate_Entity
{
	/// <summary>
	/// Holds a latitude/longitude pair as decimal values; the parameterless constructor sets both
	/// to zero.
	/// </summary>
	public class GARNEMEXPoint
	{
		public GARNEMEXPoint(decimal lat, decimal lng)
		{
			this.Lat = lat;
			this.Lng = lng;
		}

		public GARNEMEXPoint()
		{
			this.Lat = 0;
			this.Lng = 0;
		}

		public decimal Lat
		{ get; set; }

		public decimal Lng
		{ get; set; }
	}
}
