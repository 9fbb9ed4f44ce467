using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvneTra
{
    public partial class ConferenceDialogGpsV2
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.transparentPanelMapOpa = new SelraRix.TransparentPanel();
            this.panelMap = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // transparentPanelMapOpa
            // 
            this.transparentPanelMapOpa.BorderColor = System.Drawing.Color.Empty;
            this.transparentPanelMapOpa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.transparentPanelMapOpa.Location = new System.Drawing.Point(0, 0);
            this.transparentPanelMapOpa.Name = "transparentPanelMapOpa";
            this.transparentPanelMapOpa.Opacity = 0;
            this.transparentPanelMapOpa.Size = new System.Drawing.Size(404, 297);
            this.transparentPanelMapOpa.TabIndex = 0;
            this.transparentPanelMapOpa.Text = "transparentPanel1";
            this.transparentPanelMapOpa.Click += new System.EventHandler(this.transparentPanelMap_Click);
            // 
            // panelMap
            // 
            this.panelMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMap.Location = new System.Drawing.Point(0, 0);
            this.panelMap.Name = "panelMap";
            this.panelMap.Size = new System.Drawing.Size(404, 297);
            this.panelMap.TabIndex = 1;
            // 
            // ConferenceDialogGpsV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.transparentPanelMapOpa);
            this.Controls.Add(this.panelMap);
            this.Name = "ConferenceDialogGpsV2";
            this.Size = new System.Drawing.Size(404, 297);
            this.ResumeLayout(false);

        }

        #endregion

        private SelraRix.TransparentPanel transparentPanelMapOpa;
        private System.Windows.Forms.Panel panelMap;
        
    }
}
