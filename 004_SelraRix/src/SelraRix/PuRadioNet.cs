using System.Windows.Forms;

namespace SelraRix
{
	public class PuRadioNet
	{
		/// <summary>
		/// Values run from 0 to 17 and index radioNetWorkType directly, so both lists must keep the
		/// same order.
		/// </summary>
		public enum RADIONETWORK_TYPE
		{
			GARNEMEX_RADIONETWORK_TYPE_INVALID = 0,
			RADIONETWORK_TYPE_AUTO,						//AUTO
			RADIONETWORK_TYPE_GPRS,						//GPRS
			RADIONETWORK_TYPE_CDMA,						//CDMA
			RADIONETWORK_TYPE_EDGE,						//EDGE
			RADIONETWORK_TYPE_3GWCDMA,					//3G WCDMA
			RADIONETWORK_TYPE_3GTDSCDMA,					//3G TD-SCDMA
			RADIONETWORK_TYPE_3GCDMA2K,					//3G CDMA2K
			GARNEMEX_RADIONETWORK_TYPE_4GTDLTE,					//4G TD-LTE
			GARNEMEX_RADIONETWORK_TYPE_4GFDLTE,					//4G FDD-LTE
			GARNEMEX_RADIONETWORK_TYPE_4GLTE,						//4G LTE
			GARNEMEX_RADIONETWORK_TYPE_GSM,						//GSM
			GARNEMEX_RADIONETWORK_TYPE_EDGEPLUS,				//EDGE+
			GARNEMEX_RADIONETWORK_TYPE_3GHSPA,					//3G HSPA
			GARNEMEX_RADIONETWORK_TYPE_3GHSPAPLUS,				//3G HSPA+
			GARNEMEX_RADIONETWORK_TYPE_3GCDMA1X,				    //3G CDMA1X
			GARNEMEX_RADIONETWORK_TYPE_5GNSA,							//5G NSA
			GARNEMEX_RADIONETWORK_TYPE_5GSA							    //5G SA
			
		};
		
		/// <summary>
		/// Eighteen labels, one per enum value; index 0 is the label for an unavailable network.
		/// </summary>
		public static string[] radioNetWorkType  = new string[18]
		{
			"不可用",
			"Auto",
			"GPRS",
			"CDMA",
			"EDGE",
			"3GWCDMA",
			"3GTDSCDMA",
			"3GCDMA2K",
			"4GTDLTE",
			"4GFDLTE",
			"4GLTE",
			"GSM",
			"EDGE+",
			"3GHSPA",
			"3GHSPA+",
			"3GCDMA1X",
			"5GNSA",
			"5GSA"
		};


		public static string DefaultName(int index)
		{
			// Index 0 gives "RadioNet1".
			return "RadioNet" + (index + 1).ToString();
		}
	}
}
