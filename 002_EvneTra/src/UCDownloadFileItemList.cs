/*
 * A white, auto-scrolling user control with no children or logic of its own.
 */
using System.Windows.Forms;

namespace EvneTra
{
	public partial class UCDownloadFileItemList : UserControl
	{
		public UCDownloadFileItemList()
		{
			InitializeComponent();
		}
	}
}
