using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// The remote playback windows: a grid of UCVideoPlayer, one of which is selected at a time.
    /// Selecting a player (a click, or Checked() from code) clears the others and raises
    /// PlayerChecked with the player as sender.
    /// </summary>
    public class UCVideoPlayerPanel : UserControl
    {
        private TableLayoutPanel mLayout;

        public event EventHandler PlayerChecked;

        public List<UCVideoPlayer> PlayerList { get; private set; }

        public UCVideoPlayerPanel()
        {
            PlayerList = new List<UCVideoPlayer>();
            mLayout = new TableLayoutPanel();
            mLayout.Dock = DockStyle.Fill;
            mLayout.Margin = new Padding(0);
            this.Controls.Add(mLayout);
        }

        /// <summary>
        /// Builds count players in a square grid: 4 gives 2 x 2.
        /// </summary>
        public void SetPlayerCount(int count)
        {
            mLayout.SuspendLayout();
            mLayout.Controls.Clear();
            PlayerList.Clear();
            int columns = (int)Math.Ceiling(Math.Sqrt(count));
            int rows = columns == 0 ? 0 : (count + columns - 1) / columns;
            mLayout.ColumnStyles.Clear();
            mLayout.RowStyles.Clear();
            mLayout.ColumnCount = columns;
            mLayout.RowCount = rows;
            for (int i = 0; i < columns; i++)
            {
                mLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / columns));
            }
            for (int i = 0; i < rows; i++)
            {
                mLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / rows));
            }
            for (int i = 0; i < count; i++)
            {
                UCVideoPlayer player = new UCVideoPlayer();
                player.CheckedEvent += Player_CheckedEvent;
                PlayerList.Add(player);
                mLayout.Controls.Add(player, i % columns, i / columns);
            }
            mLayout.ResumeLayout();
        }

        private void Player_CheckedEvent(object sender, EventArgs e)
        {
            foreach (UCVideoPlayer player in PlayerList)
            {
                if (player != sender)
                {
                    player.UnChecked();
                }
            }
            if (PlayerChecked != null)
            {
                PlayerChecked(sender, e);
            }
        }

        /// <summary>The player that shows the given dialog, or null.</summary>
        public UCVideoPlayer GetPlayer(IntPtr dialog)
        {
            return PlayerList.Find(p => p.DialogHandle == dialog);
        }

        /// <summary>The selected player, or null.</summary>
        public UCVideoPlayer GetCurrentPlayer()
        {
            return PlayerList.Find(p => p.IsChecked);
        }

        /// <summary>The first player with no dialog open, or null.</summary>
        public UCVideoPlayer GetNoOpenedPlayer()
        {
            return PlayerList.Find(p => !p.IsOpend);
        }
    }
}
