/*
 * Covers one screen with a borderless black window split into a 2x2 grid of panels, and records
 * which VideoDialog owns each panel. ShowDialogOnWall takes the first free panel in grid order,
 * shows the window and asks the SDK to render the stream into that panel's handle.
 * RemoveDialogFromWall frees every panel the dialog holds and hides the window once none is taken.
 * m_paneOwners is the only record of which panels are in use, so each show should be matched by a
 * remove for the same dialog.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// The TV wall on one extra screen: a borderless window over the whole screen split into
    /// 2x2 panes; a video window's stream is moved onto a free pane and back.
    /// </summary>
    public class FormTVWall : Form
    {
        private const int PANE_ROWS = 2;
        private const int PANE_COLUMNS = 2;

        private MonitorGlobalParam m_globalParam;
        private List<Panel> m_panes = new List<Panel>();
        private Dictionary<Panel, VideoDialog> m_paneOwners = new Dictionary<Panel, VideoDialog>();

        public FormTVWall(MonitorGlobalParam globalParam, Screen screen)
        {
            m_globalParam = globalParam;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            // With a Manual start position, the form keeps these bounds, filling exactly the given
            // screen.
            Bounds = screen.Bounds;
            BackColor = Color.Black;
            ShowInTaskbar = false;
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.RowCount = PANE_ROWS;
            table.ColumnCount = PANE_COLUMNS;
            for (int i = 0; i < PANE_ROWS; i++)
            {
                // Each row gets 100 / 2 = 50 percent of the height, and the columns below get half
                // the width the same way.
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / PANE_ROWS));
            }
            for (int i = 0; i < PANE_COLUMNS; i++)
            {
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / PANE_COLUMNS));
            }
            // The four panels fill the table row by row, so m_panes runs top-left, top-right,
            // bottom-left, bottom-right.
            for (int i = 0; i < PANE_ROWS * PANE_COLUMNS; i++)
            {
                Panel pane = new Panel();
                pane.Dock = DockStyle.Fill;
                pane.BorderStyle = BorderStyle.FixedSingle;
                m_panes.Add(pane);
                table.Controls.Add(pane);
            }
            Controls.Add(table);
        }

        /// <summary>
        /// Renders the dialog's stream on a free pane; false when every pane is taken.
        /// </summary>
        public bool ShowDialogOnWall(CuDialog.Dialog dialog, VideoDialog videoDialog)
        {
            foreach (Panel pane in m_panes)
            {
                if (m_paneOwners.ContainsKey(pane))
                {
                    continue;
                }
                Show();
                // Only right and bottom are set, leaving left and top at 0, so the rectangle
                // covers the panel's whole client area.
                GARNEMEX_Rect rect = new GARNEMEX_Rect();
                rect.right = pane.ClientSize.Width;
                rect.bottom = pane.ClientSize.Height;
                BVSDKAdapter.ManagedLayer_CuChangeWindow(m_globalParam.garnemexSdkHandle, dialog.dialog, pane.Handle, ref rect);
                m_paneOwners[pane] = videoDialog;
                return true;
            }
            return false;
        }

        public void RemoveDialogFromWall(VideoDialog videoDialog)
        {
            foreach (Panel pane in m_panes)
            {
                VideoDialog owner;
                // The loop does not stop at the first match, so every panel the dialog holds is
                // released.
                if (m_paneOwners.TryGetValue(pane, out owner) && owner == videoDialog)
                {
                    m_paneOwners.Remove(pane);
                    // Repaints the freed panel.
                    pane.Invalidate();
                }
            }
            // The wall window hides only when no panel is owned any more.
            if (m_paneOwners.Count == 0)
            {
                Hide();
            }
        }
    }
}
