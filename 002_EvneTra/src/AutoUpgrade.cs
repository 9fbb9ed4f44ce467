/*
 * Shows a small update dialog for the program's automatic upgrade. The constructor registers this
 * form with AutoUpdateService as its client and starts an update check. The service then calls
 * back through the IUpdateClient methods. When a newer version is reported, its description goes
 * into the text box and a download or setup is started. When the download completes, the dialog is
 * shown modally on the main form's thread. Closing the form unregisters it from the service.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SelraRix;
namespace EvneTra
{
    public class AutoUpgrade : Form, AutoUpdateService.IUpdateClient
    {
        AutoUpdateService updateService;
        /// <summary>
        /// Static, so every AutoUpgrade instance shares the last parameter object passed to a
        /// constructor.
        /// </summary>
        static MonitorGlobalParam m_GlobalParam = null;

        public string ServerDomainName { get; set; }
        public AutoUpdateService.UpgradeType CurrentUpgradeType { get; set; }
        public bool IsNotifyAfterDownloadComplete { get; set; }

        public AutoUpgrade(MonitorGlobalParam m_globalParam)
        {
            // When auto-update is unsupported, the constructor returns here. The controls are not
            // created and no update check is started.
            if(!AutoUpdateService.IsSupportAutoUpdate()) return;
            InitializeComponent();

            m_GlobalParam = m_globalParam;

            convertLanguage();

            initialAutoUpdate();
        }

        #region IUpdateClient
        public void initialUpdateParam() {
            this.CurrentUpgradeType = AutoUpdateService.UpgradeType.AUTOUPGRADE;
        }

        /// <summary>
        /// A newer version both fills the text box and starts the download right away. The dialog
        /// itself only appears later, from downloadCompleted.
        /// </summary>
        public void afterQueryReply(AutoUpdateService.Software updateReplyInfo) {
            if(updateReplyInfo.hasNewVersion) {
                richTextBoxUpgradeInfo.Text = updateReplyInfo.description;
                
                updateService.DownloadOrSetup();
            }
        }

        /// <summary>
        /// Invoke runs ShowDialog on the main form's UI thread and blocks the calling thread until
        /// the dialog closes.
        /// </summary>
        public void downloadCompleted() {
            ((Form)m_GlobalParam.mainForm).Invoke(new Func<DialogResult>(ShowDialog));
        }

        public void downloadStatusChanged(int percentage, bool visiable) {

        }
        #endregion

        #region events
        /// <summary>
        /// Both buttons are wired to this handler, which tells them apart by sender. Setup starts
        /// DownloadOrSetup and leaves the form open.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e) {
            Button btn = sender as Button;

            // A checked box turns automatic updating off and saves the config at once.
            if(checkBoxIsUpgradeAuto.Checked) {
                m_GlobalParam.config.isUpdateAuto = false;
                m_GlobalParam.config.writeConfigFile();
            }

            if(btn == buttonCancel) {
                this.Close();
            }
            else if(btn == buttonSetup) {
                updateService.DownloadOrSetup();
            }
        }
        #endregion

        private void initialAutoUpdate() {
            updateService = AutoUpdateService.getInstace(m_GlobalParam, this);
            updateService.CheckUpdate();
        }

        /// <summary>
        /// The checkbox is handled here as well, so closing the form after a button click can write
        /// the same setting a second time.
        /// </summary>
        private void AutoUpgrade_FormClosed(object sender, FormClosedEventArgs e) {

            if(checkBoxIsUpgradeAuto.Checked) {
                m_GlobalParam.config.isUpdateAuto = false;
                m_GlobalParam.config.writeConfigFile();
            }

            // Unregistering stops the service from calling back into this closed form.
            updateService.unRegiest(this);
        }

        

        /// <summary>
        /// 多语言转换
        /// </summary>
        private void convertLanguage()
        {
            MultiLanguage.ReadConvertString(this);
            this.Text = MultiLanguage.ConvertString("AutoUpgrade", this.Text, this.Text);
            MultiLanguage.ChangeFont(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonSetup = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.richTextBoxUpgradeInfo = new System.Windows.Forms.RichTextBox();
            this.checkBoxIsUpgradeAuto = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // buttonSetup
            // 
            this.buttonSetup.Location = new System.Drawing.Point(53, 178);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size(75, 23);
            this.buttonSetup.TabIndex = 0;
            this.buttonSetup.Text = "Ok";
            this.buttonSetup.UseVisualStyleBackColor = true;
            this.buttonSetup.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(233, 178);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // richTextBoxUpgradeInfo
            // 
            this.richTextBoxUpgradeInfo.Location = new System.Drawing.Point(8, 6);
            this.richTextBoxUpgradeInfo.MaxLength = 1024;
            this.richTextBoxUpgradeInfo.Name = "richTextBoxUpgradeInfo";
            this.richTextBoxUpgradeInfo.ReadOnly = true;
            this.richTextBoxUpgradeInfo.Size = new System.Drawing.Size(340, 134);
            this.richTextBoxUpgradeInfo.TabIndex = 2;
            this.richTextBoxUpgradeInfo.Text = "";
            // 
            // checkBoxIsUpgradeAuto
            // 
            this.checkBoxIsUpgradeAuto.AutoSize = true;
            this.checkBoxIsUpgradeAuto.Location = new System.Drawing.Point(81, 153);
            this.checkBoxIsUpgradeAuto.Name = "checkBoxIsUpgradeAuto";
            this.checkBoxIsUpgradeAuto.Size = new System.Drawing.Size(204, 16);
            this.checkBoxIsUpgradeAuto.TabIndex = 3;
            this.checkBoxIsUpgradeAuto.Text = "Do not show you the view again";
            this.checkBoxIsUpgradeAuto.UseVisualStyleBackColor = true;
            // 
            // AutoUpgrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 220);
            this.Controls.Add(this.checkBoxIsUpgradeAuto);
            this.Controls.Add(this.richTextBoxUpgradeInfo);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSetup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoUpgrade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AutoUpgrade";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AutoUpgrade_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonSetup;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.RichTextBox richTextBoxUpgradeInfo;
        private System.Windows.Forms.CheckBox checkBoxIsUpgradeAuto;
    }
}
