/*
 * Builds 1-based default Wi-Fi names from a zero-based index, e.g. 0 gives "Wifi1".
 */
using System.Windows.Forms;

namespace SelraRix
{
	public class PuWifi
	{
		public static string DefaultName(int index)
		{
			return "Wifi" + (index + 1).ToString();
		}
	}
}
