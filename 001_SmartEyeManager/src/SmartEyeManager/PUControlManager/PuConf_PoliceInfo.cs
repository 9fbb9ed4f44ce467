/*
 * Shows and edits one device's police-officer record (GARNEMEX_PUCFG_ZFYInfo) on a single tab page
 * that a host tab control borrows through addTabPage and clearTabPage. Reading is asynchronous:
 * showZFYInfo(Pu) remembers the unit and queues getPuZFYInfo on the shared command sender, whose
 * SDK call returns only a status, and the record itself arrives later in onGetZFYInfo, which
 * stores it and fills the boxes. applyConfig checks the editable boxes, merges them with the
 * read-only fields of the stored record, copies the result into unmanaged memory and sends it with
 * the SDK set call. The police type combo is filled on first display from the enum's values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SelraRix;
using static SelraRix.CuSession;

namespace SmartEyeManager.PUControlManager
{
    public class PuConf_PoliceInfo : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControlPoliceInfo;
        private System.Windows.Forms.TabPage tabPage_PoliceInfo;
        private System.Windows.Forms.TextBox textBox_DevModel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBox_UnitName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox_UnitNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox_UserDescribe;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox_UserName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox_UserNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_Serial;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_IMEI_MEID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_CurrentConference;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.TextBox textBox_DefaultConference;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBox_szPostName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBox1PoliceType;

        /// <summary>
        /// Shared application state used throughout: SDK handle, default session, command sender,
        /// message display and the main page panel.
        /// </summary>
        private ManagerGlobalParam m_globalParam;
        /// <summary>
        /// Last record received for m_currentPu; applyConfig takes the device model, IMEI/MEID and
        /// current conference from it.
        /// </summary>
        private SelraRix.GARNEMEX_PUCFG_ZFYInfo m_zfyInfo;
        /// <summary>
        /// Unit being viewed: onGetZFYInfo ignores answers whose id differs from it, and
        /// applyConfig sends the edited record to it.
        /// </summary>
        private Pu m_currentPu;
        /// <summary>
        /// Localized police type names indexed by each enum value cast to int, and also the exact
        /// strings placed in the combo, so getPoliceType can map a selection back by text.
        /// </summary>
        private string[] policeType;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: labels are right-aligned just left of x 286, where the boxes start; the
        /// device model, IMEI/MEID, user name and current conference boxes are read-only.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PuConf_PoliceInfo));
            this.tabControlPoliceInfo = new System.Windows.Forms.TabControl();
            this.tabPage_PoliceInfo = new System.Windows.Forms.TabPage();
            this.comboBox1PoliceType = new System.Windows.Forms.ComboBox();
            this.textBox_DefaultConference = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox_szPostName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label74 = new System.Windows.Forms.Label();
            this.textBox_CurrentConference = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox_UnitName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_UnitNo = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox_UserDescribe = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_UserName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox_UserNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_Serial = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_IMEI_MEID = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_DevModel = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControlPoliceInfo.SuspendLayout();
            this.tabPage_PoliceInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlPoliceInfo
            // 
            this.tabControlPoliceInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlPoliceInfo.Controls.Add(this.tabPage_PoliceInfo);
            this.tabControlPoliceInfo.Location = new System.Drawing.Point(3, 3);
            this.tabControlPoliceInfo.Name = "tabControlPoliceInfo";
            this.tabControlPoliceInfo.SelectedIndex = 0;
            this.tabControlPoliceInfo.Size = new System.Drawing.Size(756, 558);
            this.tabControlPoliceInfo.TabIndex = 0;
            // 
            // tabPage_PoliceInfo
            // 
            this.tabPage_PoliceInfo.Controls.Add(this.comboBox1PoliceType);
            this.tabPage_PoliceInfo.Controls.Add(this.textBox_DefaultConference);
            this.tabPage_PoliceInfo.Controls.Add(this.label12);
            this.tabPage_PoliceInfo.Controls.Add(this.textBox_szPostName);
            this.tabPage_PoliceInfo.Controls.Add(this.label9);
            this.tabPage_PoliceInfo.Controls.Add(this.pictureBox6);
            this.tabPage_PoliceInfo.Controls.Add(this.label74);
            this.tabPage_PoliceInfo.Controls.Add(this.textBox_CurrentConference);
            this.tabPage_PoliceInfo.Controls.Add(this.label10);
            this.tabPage_PoliceInfo.Controls.Add(this.label11);
            this.tabPage_PoliceInfo.Controls.Add(this.textBox_UnitName);
            this.tabPage_PoliceInfo.Controls.Add(this.label8);
            this.tabPage_PoliceInfo.Controls.Add(this.textBox_UnitNo);
            this.tabPage_PoliceInfo.Controls.Add(this.label7);
            this.tabPage_PoliceInfo.Controls.Add(this.textBox_UserDescribe);
            this.tabPage_PoliceInfo.Controls.Add(this.label6);
            this.tabPage_PoliceInfo.Controls.Add(this.textBox_UserName);
            this.tabPage_PoliceInfo.Controls.Add(this.label5);
            this.tabPage_PoliceInfo.Controls.Add(this.textBox_UserNo);
            this.tabPage_PoliceInfo.Controls.Add(this.label4);
            this.tabPage_PoliceInfo.Controls.Add(this.textBox_Serial);
            this.tabPage_PoliceInfo.Controls.Add(this.label3);
            this.tabPage_PoliceInfo.Controls.Add(this.textBox_IMEI_MEID);
            this.tabPage_PoliceInfo.Controls.Add(this.label2);
            this.tabPage_PoliceInfo.Controls.Add(this.textBox_DevModel);
            this.tabPage_PoliceInfo.Controls.Add(this.label1);
            this.tabPage_PoliceInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPage_PoliceInfo.Name = "tabPage_PoliceInfo";
            this.tabPage_PoliceInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_PoliceInfo.Size = new System.Drawing.Size(748, 532);
            this.tabPage_PoliceInfo.TabIndex = 0;
            this.tabPage_PoliceInfo.Text = "警员信息";
            this.tabPage_PoliceInfo.UseVisualStyleBackColor = true;
            // 
            // comboBox1PoliceType
            // 
            this.comboBox1PoliceType.FormattingEnabled = true;
            this.comboBox1PoliceType.Location = new System.Drawing.Point(286, 232);
            this.comboBox1PoliceType.Name = "comboBox1PoliceType";
            this.comboBox1PoliceType.Size = new System.Drawing.Size(121, 20);
            this.comboBox1PoliceType.TabIndex = 100;
            // 
            // textBox_DefaultConference
            // 
            this.textBox_DefaultConference.Location = new System.Drawing.Point(286, 258);
            this.textBox_DefaultConference.MaxLength = 31;
            this.textBox_DefaultConference.Name = "textBox_DefaultConference";
            this.textBox_DefaultConference.Size = new System.Drawing.Size(228, 21);
            this.textBox_DefaultConference.TabIndex = 99;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(30, 205);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(250, 18);
            this.label12.TabIndex = 98;
            this.label12.Text = "使用者岗位/职位名称：";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_szPostName
            // 
            this.textBox_szPostName.Location = new System.Drawing.Point(286, 205);
            this.textBox_szPostName.MaxLength = 31;
            this.textBox_szPostName.Name = "textBox_szPostName";
            this.textBox_szPostName.Size = new System.Drawing.Size(228, 21);
            this.textBox_szPostName.TabIndex = 97;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(48, 261);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(232, 18);
            this.label9.TabIndex = 96;
            this.label9.Text = "默认发言会议ID：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(30, 8);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(32, 32);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox6.TabIndex = 95;
            this.pictureBox6.TabStop = false;
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label74.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label74.Location = new System.Drawing.Point(60, 16);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(89, 19);
            this.label74.TabIndex = 94;
            this.label74.Text = "警员信息";
            // 
            // textBox_CurrentConference
            // 
            this.textBox_CurrentConference.Location = new System.Drawing.Point(286, 285);
            this.textBox_CurrentConference.MaxLength = 31;
            this.textBox_CurrentConference.Name = "textBox_CurrentConference";
            this.textBox_CurrentConference.ReadOnly = true;
            this.textBox_CurrentConference.Size = new System.Drawing.Size(228, 21);
            this.textBox_CurrentConference.TabIndex = 19;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(48, 288);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(232, 18);
            this.label10.TabIndex = 18;
            this.label10.Text = "当前发言会议ID：";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(83, 232);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(197, 20);
            this.label11.TabIndex = 16;
            this.label11.Text = "警员类型：";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_UnitName
            // 
            this.textBox_UnitName.Location = new System.Drawing.Point(286, 178);
            this.textBox_UnitName.MaxLength = 31;
            this.textBox_UnitName.Name = "textBox_UnitName";
            this.textBox_UnitName.Size = new System.Drawing.Size(228, 21);
            this.textBox_UnitName.TabIndex = 15;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(48, 181);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(232, 18);
            this.label8.TabIndex = 14;
            this.label8.Text = "使用者单位名称：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_UnitNo
            // 
            this.textBox_UnitNo.Location = new System.Drawing.Point(286, 151);
            this.textBox_UnitNo.MaxLength = 15;
            this.textBox_UnitNo.Name = "textBox_UnitNo";
            this.textBox_UnitNo.Size = new System.Drawing.Size(228, 21);
            this.textBox_UnitNo.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(48, 154);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(232, 18);
            this.label7.TabIndex = 12;
            this.label7.Text = "使用者单位编号：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_UserDescribe
            // 
            this.textBox_UserDescribe.Location = new System.Drawing.Point(286, 124);
            this.textBox_UserDescribe.MaxLength = 31;
            this.textBox_UserDescribe.Name = "textBox_UserDescribe";
            this.textBox_UserDescribe.Size = new System.Drawing.Size(228, 21);
            this.textBox_UserDescribe.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(58, 127);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(222, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "使用者描述：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_UserName
            // 
            this.textBox_UserName.Location = new System.Drawing.Point(286, 97);
            this.textBox_UserName.MaxLength = 31;
            this.textBox_UserName.Name = "textBox_UserName";
            this.textBox_UserName.ReadOnly = true;
            this.textBox_UserName.Size = new System.Drawing.Size(228, 21);
            this.textBox_UserName.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(58, 100);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(222, 18);
            this.label5.TabIndex = 8;
            this.label5.Text = "使用者姓名：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_UserNo
            // 
            this.textBox_UserNo.Location = new System.Drawing.Point(286, 70);
            this.textBox_UserNo.MaxLength = 8;
            this.textBox_UserNo.Name = "textBox_UserNo";
            this.textBox_UserNo.Size = new System.Drawing.Size(228, 21);
            this.textBox_UserNo.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(58, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(222, 18);
            this.label4.TabIndex = 6;
            this.label4.Text = "使用者警号：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_Serial
            // 
            this.textBox_Serial.Location = new System.Drawing.Point(286, 368);
            this.textBox_Serial.MaxLength = 7;
            this.textBox_Serial.Name = "textBox_Serial";
            this.textBox_Serial.Size = new System.Drawing.Size(228, 21);
            this.textBox_Serial.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(84, 372);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(196, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "产品序号：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_IMEI_MEID
            // 
            this.textBox_IMEI_MEID.Location = new System.Drawing.Point(286, 340);
            this.textBox_IMEI_MEID.MaxLength = 31;
            this.textBox_IMEI_MEID.Name = "textBox_IMEI_MEID";
            this.textBox_IMEI_MEID.ReadOnly = true;
            this.textBox_IMEI_MEID.Size = new System.Drawing.Size(228, 21);
            this.textBox_IMEI_MEID.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(84, 340);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(196, 21);
            this.label2.TabIndex = 2;
            this.label2.Text = "IEMI/MEID:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_DevModel
            // 
            this.textBox_DevModel.Location = new System.Drawing.Point(286, 312);
            this.textBox_DevModel.MaxLength = 31;
            this.textBox_DevModel.Name = "textBox_DevModel";
            this.textBox_DevModel.ReadOnly = true;
            this.textBox_DevModel.Size = new System.Drawing.Size(228, 21);
            this.textBox_DevModel.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(84, 312);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "设备型号：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PuConf_PoliceInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlPoliceInfo);
            this.Name = "PuConf_PoliceInfo";
            this.Size = new System.Drawing.Size(762, 564);
            this.Load += new System.EventHandler(this.PuConf_PoliceInfo_Load);
            this.tabControlPoliceInfo.ResumeLayout(false);
            this.tabPage_PoliceInfo.ResumeLayout(false);
            this.tabPage_PoliceInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.ResumeLayout(false);
        }

        public PuConf_PoliceInfo(ManagerGlobalParam global)
        {
            m_globalParam = global;

            InitializeComponent();
        }

        public TabPage tabPagePoliceInfo
        {
            get { return tabPage_PoliceInfo; }
        }

        /// <summary>
        /// Nothing is queued without a default session. The unit is stored before queuing so the
        /// later answer can be matched against it in onGetZFYInfo.
        /// </summary>
        public void showZFYInfo(Pu pu)
        {
            if (m_globalParam.garnemexSession.DefaultSession == null)
            {
                return;
            }
            setPu(pu);
            NetworkCmdSend.NetCommand cmd = new NetworkCmdSend.NetCommand();
            cmd.commandData = pu;
            cmd.pu = pu;
            cmd.sendFunction = new NetworkCmdSend.NetCommand.SndCommandFunc(getPuZFYInfo);
            cmd.commandType = SelraRix.BVSDKAdapter.GARNEMEX_SUBMETHOD.PU_ZFYINFO;
            cmd.commandOper = -2;

            m_globalParam.netCmdSender.sendCmdImmediate(cmd);
        }

        /// <summary>
        /// Run by the command sender with the NetCommand built in showZFYInfo; the unit's parent
        /// session and its id, as UTF-8 bytes, go to the SDK. A failed call shows a warning and
        /// reports FAILED, while a missing session reports SUCCEED without sending anything.
        /// </summary>
        private Object getPuZFYInfo(Object obj)
        {
            if (m_globalParam.garnemexSession.DefaultSession != null)
            {
                NetworkCmdSend.NetCommand cmd = (NetworkCmdSend.NetCommand)obj;

                if (!SelraRix.BVSDKAdapter.SUCCEEDED(SelraRix.BVSDKAdapter.ManagedLayer_CuGetPuZFYInfo(m_globalParam.garnemexSdkHandle,
                    cmd.pu.parent.session,
                    Encoding.UTF8.GetBytes(cmd.pu.id))))
                {
                    //Error
                    string msg = MultiLanguage.ConvertString("PuConf_PoliceInfo", "GET_ZFYINFO_FAILED", "获取警员编号信息失败");
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), CuToInterface.SHOW_MSG_TYPE.WARNING);

                    return (int)NetworkCmdSend.NET_DEALSTATUS.DEAL_STATUS_FAILED;
                }
            }

            //success
            return (int)NetworkCmdSend.NET_DEALSTATUS.DEAL_STATUS_SUCCEED;
        }

        /// <summary>
        /// Also called by showZFYInfo(Pu) before each read request is queued.
        /// </summary>
        public void setPu(Pu pu)
        {
            m_currentPu = pu;
        }

        /// <summary>
        /// Only an answer for the unit currently viewed is shown, so a late reply for a unit the
        /// user has left does not replace what is on screen. Removing and adding again puts this
        /// control into panelMainPage whether or not it was already there, placing it at the end of
        /// the panel's control list.
        /// </summary>
        public void onGetZFYInfo(Pu pu, SelraRix.GARNEMEX_PUCFG_ZFYInfo zfyInfo)
        {
            if (pu.id == m_currentPu.id)
            {
                m_zfyInfo = new SelraRix.GARNEMEX_PUCFG_ZFYInfo();
                m_zfyInfo = zfyInfo;

                showZFYInfo(zfyInfo);
                m_globalParam.globalPage.panelMainPage.Controls.Remove(this);
                m_globalParam.globalPage.panelMainPage.Controls.Add(this);
            }
        }

        /// <summary>
        /// Each string field is copied to its box, then the combo selection is set, which builds
        /// the combo list on the first call. Any exception is swallowed, so boxes after the failing
        /// step keep their earlier text.
        /// </summary>
        private void showZFYInfo(SelraRix.GARNEMEX_PUCFG_ZFYInfo zfyInfo)
        {
            try
            {
                textBox_DevModel.Text = zfyInfo.szDevModel;
                textBox_IMEI_MEID.Text = zfyInfo.szIMEI_MEID;
                textBox_Serial.Text = zfyInfo.szSerial;
                textBox_UserNo.Text = zfyInfo.szUserNo;
                textBox_UserName.Text = zfyInfo.szUserName;
                textBox_UserDescribe.Text = zfyInfo.szUserDescribe;
                textBox_UnitNo.Text = zfyInfo.szUnitNo;
                textBox_UnitName.Text = zfyInfo.szUnitName;
                textBox_szPostName.Text = zfyInfo.szPostName;
                textBox_DefaultConference.Text = zfyInfo.szDefaultConference;
                textBox_CurrentConference.Text = zfyInfo.szCurrentConference;
                setPoliceTypeSelect(zfyInfo.policeType);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The page goes in at index 0 so it is the first tab, and only when it is absent, so
        /// repeated calls never add it twice. Its caption is translated again on each insertion.
        /// </summary>
        internal void addTabPage(TabControl tabControl)
        {
            if (!tabControl.TabPages.Contains(tabPage_PoliceInfo))
            {
                tabControl.TabPages.Insert(0, tabPage_PoliceInfo);
                // Mono keeps the page that was first on show until the selection moves to another index.
                tabControl.SelectedIndex = 1;
                string text = MultiLanguage.ConvertString("PuConf_PoliceInfo", "ZFY_INFO", "警员信息");
                tabPage_PoliceInfo.Text = text; 
                // Shown when it is put in; each later answer of the device's settings (this runs on
                // every one) leaves the tab the user is on.
                tabControl.SelectedTab = tabPage_PoliceInfo;
            }
        }
        /// <summary>
        /// Applies the current language's strings and font to this control through MultiLanguage;
        /// the Load handler calls it once.
        /// </summary>
        public virtual void ChangeLanguage()
        { 
            MultiLanguage.ReadConvertString(this);
            MultiLanguage.ChangeFont(this);
        }

        /// <summary>
        /// Removes the page only when it is hosted, so calling it on a control without the page
        /// does nothing.
        /// </summary>
        internal void clearTabPage(TabControl tabControl)
        {
            if (tabControl.TabPages.Contains(tabPage_PoliceInfo))
            {
                tabControl.TabPages.Remove(tabPage_PoliceInfo);
            }
        }

        /// <summary>
        /// The checks run in a fixed order and the first box over 31 characters shows one warning
        /// and stops the call, so nothing is sent and later boxes are not checked. For example, a
        /// 40-character unit name with a valid serial stops at the unit name check.
        /// </summary>
        internal void applyConfig()
        {
            // The police type list is built when the first record is shown; until then no record
            // has been read, so there is nothing to apply.
            if (m_currentPu == null || policeType == null)
            {
                return;
            }
            if (textBox_Serial.Text.Length > 31)
            {
                string msg = MultiLanguage.ConvertString("PuConf_PoliceInfo", "SERIAL_STRING_LENGTH_ERROR", "产品序号长度不可大于31");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), CuToInterface.SHOW_MSG_TYPE.WARNING);
                return;
            }
            if (textBox_UserNo.Text.Length > 31)
            {
                string msg = MultiLanguage.ConvertString("PuConf_PoliceInfo", "USERNO_STRING_LENGTH_ERROR", "使用者警号长度不可大于31");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), CuToInterface.SHOW_MSG_TYPE.WARNING);
                return;
            }
            if (textBox_UserName.Text.Length > 31)
            {
                string msg = MultiLanguage.ConvertString("PuConf_PoliceInfo", "USERNAME_STRING_LENGTH_ERROR", "使用者姓名长度不可大于31");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), CuToInterface.SHOW_MSG_TYPE.WARNING);
                return;
            }
            if (textBox_UserDescribe.Text.Length > 31)
            {
                string msg = MultiLanguage.ConvertString("PuConf_PoliceInfo", "DESCRIBE_STRING_LENGTH_ERROR", "使用者描述长度不可大于31");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), CuToInterface.SHOW_MSG_TYPE.WARNING);
                return;
            }
            if (textBox_UnitNo.Text.Length > 31)
            {
                string msg = MultiLanguage.ConvertString("PuConf_PoliceInfo", "UNITNO_STRING_LENGTH_ERROR", "使用者单位编号长度不可大于31");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), CuToInterface.SHOW_MSG_TYPE.WARNING);
                return;
            }
            if (textBox_UnitName.Text.Length > 31)
            {
                string msg = MultiLanguage.ConvertString("PuConf_PoliceInfo", "UNITNAME_STRING_LENGTH_ERROR", "使用者单位名称长度不可大于31");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), CuToInterface.SHOW_MSG_TYPE.WARNING);
                return;
            }
            if (textBox_DefaultConference.Text.Length > 31)
            {
                string msg = MultiLanguage.ConvertString("PuConf_PoliceInfo", "DEFAULT_CONFERENCE_STRING_LENGTH_ERROR", "默认发言会议ID长度不可大于31");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), CuToInterface.SHOW_MSG_TYPE.WARNING);
                return;
            }
            if (textBox_szPostName.Text.Length > 31)
            {
                string msg = MultiLanguage.ConvertString("PuConf_PoliceInfo", "POSTNAME_STRING_LENGTH_ERROR", "使用者岗位名称长度不可大于31");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), CuToInterface.SHOW_MSG_TYPE.WARNING);
                return;
            }

            // Device model, IMEI/MEID and current conference are copied from the record
            // last read from the device, not from the text boxes.
            SelraRix.GARNEMEX_PUCFG_ZFYInfo zfyInfo = new SelraRix.GARNEMEX_PUCFG_ZFYInfo();
            zfyInfo.szDevModel = m_zfyInfo.szDevModel;
            zfyInfo.szIMEI_MEID = m_zfyInfo.szIMEI_MEID;
            zfyInfo.szSerial = textBox_Serial.Text;
            zfyInfo.szUserNo = textBox_UserNo.Text;
            zfyInfo.szUserName = textBox_UserName.Text;
            zfyInfo.szUserDescribe = textBox_UserDescribe.Text;
            zfyInfo.szUnitNo = textBox_UnitNo.Text;
            zfyInfo.szUnitName = textBox_UnitName.Text;
            zfyInfo.szPostName = textBox_szPostName.Text;
            zfyInfo.policeType = getPoliceType();
            zfyInfo.szDefaultConference = textBox_DefaultConference.Text;
            zfyInfo.szCurrentConference = m_zfyInfo.szCurrentConference;
            // The buffer is sized from the managed structure's marshalled layout; fDeleteOld is
            // false because the freshly allocated block holds no earlier structure to release.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SelraRix.GARNEMEX_PUCFG_ZFYInfo)));
            Marshal.StructureToPtr(zfyInfo, ptr, false);

            if (!SelraRix.BVSDKAdapter.SUCCEEDED(SelraRix.BVSDKAdapter.ManagedLayer_CuSetPuZFYInfo(m_globalParam.garnemexSdkHandle,
                m_currentPu.parent.session, Encoding.UTF8.GetBytes(m_currentPu.id), ptr)))
            {
                //Error
                string msg = MultiLanguage.ConvertString("PuConf_PoliceInfo", "SET_ZFYINFO_FAILED", "设置警员编号信息失败");
                m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), CuToInterface.SHOW_MSG_TYPE.WARNING);
                // Only a set that was not sent is freed here: a sent one comes back with its
                // result, whose handler frees it.
                Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// Applies the language once the control is first loaded.
        /// </summary>
        private void PuConf_PoliceInfo_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// The array length is the enum's member count and each name is stored at its integer
        /// value, which needs values running 0 to count-1; with three members 0, 1 and 2 the array
        /// has length 3. The enum name is both the translation key and its fallback. Items are then
        /// added in the order Enum.GetValues returns the values.
        /// </summary>
        private void initPoliceTypeCombo()
        {
            Array arr = Enum.GetValues(typeof(SelraRix.BVSDKAdapter.GARNEMEX_POLICETYPE));
            policeType = new string[arr.Length];
            string enumName = "";
            foreach (SelraRix.BVSDKAdapter.GARNEMEX_POLICETYPE item in arr)
            {
                enumName = Enum.GetName(typeof(SelraRix.BVSDKAdapter.GARNEMEX_POLICETYPE), item);
                policeType[(int)item] = MultiLanguage.ConvertString("PuConf_PoliceInfo", enumName, enumName);
            }

            foreach (SelraRix.BVSDKAdapter.GARNEMEX_POLICETYPE item in arr)
            {
                comboBox1PoliceType.Items.Add(policeType[(int)item]);
            }
        }

        /// <summary>
        /// Selection is by string, so the item chosen is the one equal to the translated name for
        /// pType.
        /// </summary>
        private void setPoliceTypeSelect(SelraRix.BVSDKAdapter.GARNEMEX_POLICETYPE pType)
        {
            if (comboBox1PoliceType.Items.Count == 0)
            {
                initPoliceTypeCombo();
            }
            comboBox1PoliceType.SelectedItem = policeType[(int)pType];
        }

        /// <summary>
        /// Compares the combo's selected text with each translated name and returns the first
        /// matching value in Enum.GetValues order. With nothing selected or no match, the enum's
        /// default (value 0) is returned.
        /// </summary>
        private SelraRix.BVSDKAdapter.GARNEMEX_POLICETYPE getPoliceType()
        {
            Array arr = Enum.GetValues(typeof(SelraRix.BVSDKAdapter.GARNEMEX_POLICETYPE));
            
                foreach (SelraRix.BVSDKAdapter.GARNEMEX_POLICETYPE item in arr)
                {
                    if (policeType[(int)item] == (string)comboBox1PoliceType.SelectedItem)
                    {
                        return item;
                    }
                }
            
            return default(SelraRix.BVSDKAdapter.GARNEMEX_POLICETYPE);
        }
    }
}
