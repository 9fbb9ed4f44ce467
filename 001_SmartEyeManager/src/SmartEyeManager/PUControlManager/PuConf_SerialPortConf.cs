/*
 * A device's serial-port settings page, with a transparent-channel (TSP) panel docked below it.
 * Settings follow a request and callback path: showSerialPort clears the grid and asks the SDK,
 * onGetSerialPort shows the reply, and apply sends the edited struct back. The channel buttons and
 * callbacks share m_tspDialog. Open disables its button and requests a channel, and
 * onGetOpenTspDialogResult stores the dialog and toggles the buttons. Send writes the text box as
 * UTF-8, and Close ends the dialog and resets the buttons. Received bytes are appended to the
 * read-only receive box.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.CuDialog;

namespace SmartEyeManager.PUControlManager
{
    /// <summary>
    /// 设备串口的配置页，并可打开透明通道（TSP）向串口收发数据。
    /// </summary>
    public class PuConf_SerialPortConf : PuConfStructPage
    {
        /// <summary>
        /// Holds the open channel, or null when none is open; Send and Close act only while it is
        /// set.
        /// </summary>
        private Dialog m_tspDialog;
        private GroupBox groupBoxTsp;
        private TextBox textBoxTspReceive;
        private TextBox textBoxTspSend;
        private Button buttonTspOpen;
        private Button buttonTspSend;
        private Button buttonTspClose;

        public PuConf_SerialPortConf(ManagerGlobalParam globalParam)
            : base(globalParam, "串口")
        {
            Name = "PuConf_SerialPortConf";
            InitializeTsp();
        }

        /// <summary>
        /// Builds the channel panel in code. Close and Send start disabled, so neither can be used
        /// before onGetOpenTspDialogResult reports an open channel.
        /// </summary>
        private void InitializeTsp()
        {
            this.groupBoxTsp = new GroupBox();
            this.textBoxTspReceive = new TextBox();
            this.textBoxTspSend = new TextBox();
            this.buttonTspOpen = new Button();
            this.buttonTspSend = new Button();
            this.buttonTspClose = new Button();
            this.groupBoxTsp.SuspendLayout();
            this.textBoxTspReceive.Location = new Point(8, 20);
            this.textBoxTspReceive.Multiline = true;
            this.textBoxTspReceive.Name = "textBoxTspReceive";
            this.textBoxTspReceive.ReadOnly = true;
            this.textBoxTspReceive.ScrollBars = ScrollBars.Vertical;
            this.textBoxTspReceive.Size = new Size(400, 70);
            this.textBoxTspSend.Location = new Point(8, 96);
            this.textBoxTspSend.Name = "textBoxTspSend";
            this.textBoxTspSend.Size = new Size(240, 21);
            this.buttonTspOpen.Location = new Point(420, 20);
            this.buttonTspOpen.Name = "buttonTspOpen";
            this.buttonTspOpen.Text = "打开通道";
            this.buttonTspOpen.Click += new EventHandler(this.buttonTspOpen_Click);
            this.buttonTspClose.Enabled = false;
            this.buttonTspClose.Location = new Point(420, 50);
            this.buttonTspClose.Name = "buttonTspClose";
            this.buttonTspClose.Text = "关闭通道";
            this.buttonTspClose.Click += new EventHandler(this.buttonTspClose_Click);
            this.buttonTspSend.Enabled = false;
            this.buttonTspSend.Location = new Point(256, 95);
            this.buttonTspSend.Name = "buttonTspSend";
            this.buttonTspSend.Text = "发送";
            this.buttonTspSend.Click += new EventHandler(this.buttonTspSend_Click);
            this.groupBoxTsp.Controls.Add(this.textBoxTspReceive);
            this.groupBoxTsp.Controls.Add(this.textBoxTspSend);
            this.groupBoxTsp.Controls.Add(this.buttonTspOpen);
            this.groupBoxTsp.Controls.Add(this.buttonTspClose);
            this.groupBoxTsp.Controls.Add(this.buttonTspSend);
            // Docking to the bottom with a fixed Height of 126 keeps the panel as a strip along
            // the page's lower edge.
            this.groupBoxTsp.Dock = DockStyle.Bottom;
            this.groupBoxTsp.Height = 126;
            this.groupBoxTsp.Name = "groupBoxTsp";
            this.groupBoxTsp.Text = "透明通道";
            this.groupBoxTsp.ResumeLayout(false);
            this.Controls.Add(this.groupBoxTsp);
        }

        /// <summary>
        /// 向设备请求串口配置，返回后由onGetSerialPort显示。
        /// </summary>
        public void showSerialPort(PUManageLeftSetting.TreeNodePuDevice selectNode)
        {
            // Clearing first means the grid is left empty, not showing the previous device's
            // values, when the request is skipped or no reply comes.
            clearStruct();
            if (m_pu == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            // The id goes out as UTF-8 bytes; the settings come back later through
            // onGetSerialPort, not as a return value.
            BVSDKAdapter.ManagedLayer_CuGetPuSerialPort(m_globalParam.garnemexSdkHandle, m_pu.parent.session, Encoding.UTF8.GetBytes(m_pu.id), DeviceIndex);
        }

        public void onGetSerialPort(CuSession.Pu pu, int device, GARNEMEX_PUCFG_SerialPort serialPort)
        {
            // The reply carries its own pu and device number, and both go to isCurrent before
            // anything is shown.
            if (isCurrent(pu, device))
            {
                showStruct(serialPort);
            }
        }

        protected override void apply()
        {
            object value = readStruct();
            // A null result from readStruct skips the send entirely.
            if (value != null)
            {
                // applyStruct receives a callback that takes the marshalled pointer and issues the
                // set call on the default session's handle.
                applyStruct(value, ptr => BVSDKAdapter.ManagedLayer_CuSetPuSerialPort(m_globalParam.garnemexSdkHandle,
                    m_globalParam.garnemexSession.DefaultSession.session, Encoding.UTF8.GetBytes(m_pu.id), DeviceIndex, ptr));
            }
        }

        #region 透明通道
        /// <summary>
        /// 透明通道收到的数据按文字显示。
        /// </summary>
        public void onTspData(CuSession.Pu pu, byte[] data)
        {
            // Null data is ignored. Each chunk is decoded as UTF-8 and gets its own line; for
            // example, bytes 0x4F 0x4B are shown as "OK".
            if (isCurrent(pu, -1) && data != null)
            {
                textBoxTspReceive.AppendText(Encoding.UTF8.GetString(data) + Environment.NewLine);
            }
        }

        public void onGetOpenTspDialogResult(bool result, Dialog tspdlg)
        {
            // On success the dialog is stored, Open is turned off and Send and Close are turned
            // on. On failure the field is cleared, Open is re-enabled after the click disabled it,
            // and a failure line is written to the receive box.
            m_tspDialog = result ? tspdlg : null;
            buttonTspOpen.Enabled = !result;
            buttonTspSend.Enabled = buttonTspClose.Enabled = result;
            if (!result)
            {
                textBoxTspReceive.AppendText(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "打开透明通道失败") + Environment.NewLine);
            }
        }

        public void onGetCloseTspDialogResult(bool result)
        {
            // A false result changes nothing, so the buttons and m_tspDialog stay as they were.
            if (result)
            {
                m_tspDialog = null;
                buttonTspOpen.Enabled = true;
                buttonTspSend.Enabled = buttonTspClose.Enabled = false;
            }
        }

        private void buttonTspOpen_Click(object sender, EventArgs e)
        {
            if (m_pu == null || m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            IntPtr dialogHandle = IntPtr.Zero;
            // Open is disabled right away so repeat clicks can't request a second channel; it is
            // re-enabled only through the result callbacks.
            buttonTspOpen.Enabled = false;
            m_globalParam.garnemexDialog.GARNEMEXOpenTspDialog(ref dialogHandle, m_globalParam.garnemexSdkHandle,
                m_pu.parent.session, m_pu.id, DeviceIndex, true, true);
        }

        private void buttonTspSend_Click(object sender, EventArgs e)
        {
            // Empty text sends nothing, and the box is cleared only after a write has been issued.
            if (m_tspDialog != null && textBoxTspSend.Text.Length > 0)
            {
                m_globalParam.garnemexDialog.GARNEMEXWriteTspDialog(m_globalParam.garnemexSdkHandle, m_tspDialog.dialog, Encoding.UTF8.GetBytes(textBoxTspSend.Text));
                textBoxTspSend.Clear();
            }
        }

        private void buttonTspClose_Click(object sender, EventArgs e)
        {
            if (m_tspDialog != null)
            {
                // After closing, the close callback is called directly with true, which resets the
                // buttons and clears m_tspDialog.
                BVSDKAdapter.ManagedLayer_CuCloseDialog(m_globalParam.garnemexSdkHandle, m_tspDialog.dialog);
                onGetCloseTspDialogResult(true);
            }
        }
        #endregion
    }
}
