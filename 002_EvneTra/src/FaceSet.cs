/*
 * A user control whose constructor only builds its designer-laid-out controls.
 */
using System.Windows.Forms;

namespace EvneTra
{
	public partial class FaceSet : UserControl
	{
		public FaceSet()
		{
			InitializeComponent();
		}

	}
}
