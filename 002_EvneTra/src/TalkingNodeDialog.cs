using System;
using System.Windows.Forms;

namespace EvneTra
{
    /// <summary>
    /// 语音通话转移: the entry of a one-to-one chat in the list of calls, labelled with the contact
    /// of the chat it belongs to.
    /// </summary>
    public class TalkingNodeDialog : UserControl
    {
        private Label labelTalkUser;

        public TalkingNodeDialog(P2PTalkNode p2pTalkNode)
        {
            labelTalkUser = new Label();
            labelTalkUser.Dock = DockStyle.Fill;
            labelTalkUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            if (p2pTalkNode != null && p2pTalkNode.TalkUser != null)
            {
                labelTalkUser.Text = p2pTalkNode.TalkUser.Name;
            }
            Controls.Add(labelTalkUser);
            Size = new System.Drawing.Size(200, 24);
        }
    }
}
