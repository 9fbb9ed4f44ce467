namespace EvneTra
{
    partial class FormConfShowMapV2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.buttonSend = new System.Windows.Forms.Button();
            this.transparentPanelMapOpa = new SelraRix.TransparentPanel();
            this.panelMap = new System.Windows.Forms.Panel();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.textBoxLocation = new System.Windows.Forms.TextBox();
            this.panelMap.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSend
            // 
            this.buttonSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSend.BackColor = System.Drawing.Color.Transparent;
            this.buttonSend.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSend.FlatAppearance.BorderSize = 0;
            this.buttonSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSend.Location = new System.Drawing.Point(546, 317);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(75, 23);
            this.buttonSend.TabIndex = 0;
            this.buttonSend.Text = "发送";
            this.buttonSend.UseVisualStyleBackColor = false;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // transparentPanelMapOpa
            // 
            this.transparentPanelMapOpa.BorderColor = System.Drawing.Color.Empty;
            this.transparentPanelMapOpa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.transparentPanelMapOpa.Location = new System.Drawing.Point(0, 0);
            this.transparentPanelMapOpa.Name = "transparentPanelMapOpa";
            this.transparentPanelMapOpa.Opacity = 0;
            this.transparentPanelMapOpa.Size = new System.Drawing.Size(624, 345);
            this.transparentPanelMapOpa.TabIndex = 1;
            this.transparentPanelMapOpa.Text = "transparentPanel1";
            this.transparentPanelMapOpa.Visible = false;
            // 
            // panelMap
            // 
            this.panelMap.Controls.Add(this.buttonSearch);
            this.panelMap.Controls.Add(this.textBoxLocation);
            this.panelMap.Controls.Add(this.transparentPanelMapOpa);
            this.panelMap.Controls.Add(this.buttonSend);
            this.panelMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMap.Location = new System.Drawing.Point(0, 0);
            this.panelMap.Name = "panelMap";
            this.panelMap.Size = new System.Drawing.Size(624, 345);
            this.panelMap.TabIndex = 2;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.BackColor = System.Drawing.SystemColors.Window;
            this.buttonSearch.FlatAppearance.BorderSize = 0;
            this.buttonSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSearch.Image = global::EvneTra.Properties.Resources.search;
            this.buttonSearch.Location = new System.Drawing.Point(512, 318);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(25, 22);
            this.buttonSearch.TabIndex = 4;
            this.buttonSearch.UseVisualStyleBackColor = false;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLocation.Location = new System.Drawing.Point(308, 319);
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.Size = new System.Drawing.Size(207, 21);
            this.textBoxLocation.TabIndex = 3;
            // 
            // FormConfShowMapV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 345);
            this.Controls.Add(this.panelMap);
            this.Name = "FormConfShowMapV2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "地图";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormConfShowMapV2_FormClosing);
            this.Load += new System.EventHandler(this.FormConfShowMapV2_Load);
            this.panelMap.ResumeLayout(false);
            this.panelMap.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonSend;
        private SelraRix.TransparentPanel transparentPanelMapOpa;
        private System.Windows.Forms.Panel panelMap;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.TextBox textBoxLocation;
    }
}
