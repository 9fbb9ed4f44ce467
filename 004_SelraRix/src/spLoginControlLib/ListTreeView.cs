/*
 * Drop-down list inside a login panel's pop-up form, showing entries with a delete button that
 * follows the selected row. Moving the mouse selects the row under the pointer, and each new
 * selection places the delete button beside it. Losing focus hides the pop-up, resets the
 * drop-down button image and records the time; a click reports the node text to the panel's
 * ItemClick callback.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace spLoginControlLib
{
    class ListTreeView : TreeView
    {
        [DllImport("user32.dll")]
        private static extern void SetCursorPos(int x, int y);

        public delegate void EventOnNodeClick(TreeNodeMouseClickEventArgs e);

        public LoginPannel RootForm { get; set; }

        public long LostFocusTime { get; set; }

        protected override void OnLostFocus(EventArgs e)
        {
            // Ticks are 100 ns each, so dividing by 10000 stores milliseconds.
            LostFocusTime = DateTime.Now.Ticks / 10000;
            RootForm.PopForm.Hide();
            RootForm.PBUpDown.Image = Resources.login_inputbtn_normal;
        }

        protected void ShowDeletePbx()
        {
            // Nodes whose text starts with "<" get no delete button.
            if (SelectedNode == null || SelectedNode.Text.StartsWith("<"))
            {
                RootForm.PopForm.pbDelete.Visible = false;
                return;
            }
            if (Nodes.Count <= 5)
            {
                // Vertically centres the button on the row: with row top 40, ItemHeight 20 and
                // button height 16, Y is 40 + 10 − 8 = 42.
                RootForm.PopForm.pbDelete.Location = new Point(
                    Width - 5 - RootForm.PopForm.pbDelete.Width,
                    SelectedNode.Bounds.Location.Y + ItemHeight / 2 -
                    RootForm.PopForm.pbDelete.Height / 2);
            }
            else
            {
                // Above five nodes the button sits 20 pixels further left than in the short-list
                // case.
                RootForm.PopForm.pbDelete.Location = new Point(
                    Width - 25 - RootForm.PopForm.pbDelete.Width,
                    SelectedNode.Bounds.Location.Y + ItemHeight / 2 -
                    RootForm.PopForm.pbDelete.Height / 2);
            }
            RootForm.PopForm.pbDelete.Visible = true;
            Invalidate();
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            RootForm.PopForm.Hide();
            // The pop-up is hidden before the callback, which is skipped when no callback is set.
            if (RootForm.ItemClick != null && e.Node != null)
            {
                RootForm.ItemClick(e.Node.Text, ItemClickType.Select);
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            ShowDeletePbx();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (RootForm.PopForm.ltvList.Nodes.Count == 0)
            {
                RootForm.PopForm.pbDelete.Visible = false;
                return;
            }
            // Converts pointer height to a visible row and adds the top node's index for
            // scrolling: with ItemHeight 20, Y 45 gives row 2, and a top node index of 3 selects
            // node 5.
            int vNodeIndex = e.Y / RootForm.PopForm.ltvList.ItemHeight;

            if (Nodes.Count > vNodeIndex + TopNode.Index)
            {
                // Reassigning only on change keeps the button from being moved on every mouse move
                // within the same row.
                if (SelectedNode != Nodes[vNodeIndex + TopNode.Index])
                {
                    SelectedNode = Nodes[vNodeIndex + TopNode.Index];
                    ShowDeletePbx();
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Scrolling moves the rows but not the button, so it is hidden until the next
            // selection places it again.
            RootForm.PopForm.pbDelete.Visible = false;
        }
    }
}
