/*
 * Builds a modal prompt that names who started the conference and which conference it is. The
 * result tells the caller what to do: OK means join; Cancel, from the refuse button, Esc or
 * closing the window, means refuse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    /// <summary>
    /// Asks whether to join a conference that someone started with this user in it (the
    /// "PROMPT" setting of HandleInvitationJoinConf): OK joins, Cancel refuses.
    /// </summary>
    public class FormHandleConfStartInvite : Form
    {
        private Label labelInvite;
        private Button buttonAgree;
        private Button buttonRefuse;

        /// <summary>
        /// Only the sender ID of the command and the name and ID of the conference are read here.
        /// </summary>
        public FormHandleConfStartInvite(GARNEMEX_Command command, GARNEMEX_Conf_BaseInfo conf)
        {
            labelInvite = new Label();
            buttonAgree = new Button();
            buttonRefuse = new Button();

            Text = MultiLanguage.ConvertString("FormHandleConfStartInvite", "Title", "会议邀请");
            labelInvite.Location = new Point(12, 12);
            labelInvite.Size = new Size(326, 60);
            // When the conference has no name, or an empty one, its ID is shown instead.
            labelInvite.Text = string.Format(MultiLanguage.ConvertString("FormHandleConfStartInvite", "strInvite", "{0} 邀请你加入会议 {1}，是否加入？"),
                command.szSourceID, string.IsNullOrEmpty(conf.szName) ? conf.szID : conf.szName);
            buttonAgree.Text = MultiLanguage.ConvertString("FormHandleConfStartInvite", "buttonAgree", "加入");
            buttonAgree.DialogResult = DialogResult.OK;
            buttonAgree.Location = new Point(182, 80);
            buttonRefuse.Text = MultiLanguage.ConvertString("FormHandleConfStartInvite", "buttonRefuse", "拒绝");
            // Being CancelButton too, this makes Esc a refusal.
            buttonRefuse.DialogResult = DialogResult.Cancel;
            buttonRefuse.Location = new Point(263, 80);

            Controls.AddRange(new Control[] { labelInvite, buttonAgree, buttonRefuse });
            AcceptButton = buttonAgree;
            CancelButton = buttonRefuse;
            ClientSize = new Size(350, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            // TopMost keeps the prompt above other windows, so it is not hidden behind them.
            TopMost = true;
        }
    }
}
