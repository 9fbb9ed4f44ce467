/*
 * Builds a small dialog in code with a track bar preset to the given volume and OK and Cancel
 * buttons. After ShowDialog the caller reads Volume.
 */
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// Sets a conference member's volume, 0 to 255 (new members start at 128).
    /// </summary>
    public class FormConfVolumeChange : Form
    {
        private TrackBar m_trackBarVolume = new TrackBar();

        public FormConfVolumeChange(int volume)
        {
            Text = MultiLanguage.ConvertString("FormConfVolumeChange", "Title", "音量");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 100);
            m_trackBarVolume.Minimum = 0;
            m_trackBarVolume.Maximum = 255;
            m_trackBarVolume.TickFrequency = 16;
            // Clamping keeps the value inside the bar's range, since setting Value out of range
            // throws; for example 300 becomes 255 and -5 becomes 0.
            m_trackBarVolume.Value = System.Math.Max(0, System.Math.Min(255, volume));
            m_trackBarVolume.Location = new Point(12, 12);
            m_trackBarVolume.Width = 276;
            Button ok = new Button { Text = MultiLanguage.ConvertString("FormConfVolumeChange", "OK", "确定"), DialogResult = DialogResult.OK, Location = new Point(132, 64) };
            Button cancel = new Button { Text = MultiLanguage.ConvertString("FormConfVolumeChange", "Cancel", "取消"), DialogResult = DialogResult.Cancel, Location = new Point(213, 64) };
            Controls.AddRange(new Control[] { m_trackBarVolume, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Returns the bar's position whichever button closed the dialog, so the caller has to
        /// check DialogResult before using it.
        /// </summary>
        public int Volume
        {
            get { return m_trackBarVolume.Value; }
        }
    }
}
