/*
 * Builds 1-based default server names from a zero-based index, e.g. 2 gives "PuServer3".
 */
using System.Windows.Forms;

namespace SelraRix
{
	public class PuServer
	{
		public static string DefaultName(int index)
		{
			return "PuServer" + (index + 1).ToString();
		}
	}
}
