/*
 * Builds 1-based default Ethernet names from a zero-based index, e.g. 0 gives "Ethernet1".
 */
using System.Windows.Forms;

namespace SelraRix
{
	public class PuEtherNet
	{
		public static string DefaultName(int index)
		{
			return "Ethernet" + (index + 1).ToString();
		}
	}
}
