/*
 * Shows a total count and an online count as caption/value label pairs in a four-column table.
 * UpdatePuQuantityShow queues the update onto the control's UI thread with BeginInvoke, so it can
 * be called from worker threads, but it drops updates until the window handle exists. The captions
 * are localized through MultiLanguage when the control loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SelraRix;

namespace SelraRix
{
    public class PuQuantityShow : UserControl
    {
        public PuQuantityShow()
        {
            this.InitializeComponent();
        }

        private delegate void onUpdatePuQuantityShow( int iPuCount, int iOnlinePuCount );
        private onUpdatePuQuantityShow deleOnUpdatePuQuantityShow;
        /// <summary>
        /// A negative count leaves that label unchanged, so (10, -1) updates only the total.
        /// </summary>
        private void deleUpdatePuQuantityShow( int iPuCount, int iOnlinePuCount )
        {
            if (iPuCount >= 0)
                labelPuCount.Text = iPuCount.ToString();
            if (iOnlinePuCount >= 0)
                labelOnlinePuCount.Text = iOnlinePuCount.ToString();
        }
        public void UpdatePuQuantityShow( int iPuCount, int iOnlinePuCount )
        {
            // BeginInvoke throws without a handle, so updates that arrive before the handle is
            // created are silently lost.
            if (this.IsHandleCreated)
            {
                if (deleOnUpdatePuQuantityShow == null)
                {
                    // The delegate is built once and reused for every later update.
                    deleOnUpdatePuQuantityShow = new onUpdatePuQuantityShow( deleUpdatePuQuantityShow );
                }

                // Asynchronous: this returns before the labels change.
                this.BeginInvoke( deleOnUpdatePuQuantityShow, iPuCount, iOnlinePuCount );
            }
        }
        /// <summary>
        /// Unlike the update, this sets the labels directly, so it must be called on the UI thread.
        /// </summary>
        public void ClearPuQuantityShow()
        {
            if (labelPuCount.Text.Length > 0)
                labelPuCount.Text = string.Empty;

            if (labelOnlinePuCount.Text.Length > 0)
                labelOnlinePuCount.Text = string.Empty;
        }

        private void PuQuantityShow_Load( object sender, EventArgs e )
        {
            this.ChangeLanguage();
        }

        /// <summary>
        /// 改变界面布局语言
        /// </summary>
        public void ChangeLanguage()
        {
            // The third argument is the text used when no translation is found.
            labelPuCountShow.Text = MultiLanguage.ConvertString( "PuQuantityShow", "labelPuCountShow.Ct", "当前设备总数：" );
            labelOnlinePuCountShow.Text = MultiLanguage.ConvertString( "PuQuantityShow", "labelOnlinePuCountShow.Ct", "在线设备数：" );

            MultiLanguage.ChangeFont( this );
        }

        private IContainer components;
        private Label labelPuCountShow;
        private Label labelPuCount;
        private Label labelOnlinePuCountShow;
        private Label labelOnlinePuCount;
        private TableLayoutPanel tableLayoutPanel1;

        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.labelPuCountShow = new System.Windows.Forms.Label();
            this.labelPuCount = new System.Windows.Forms.Label();
            this.labelOnlinePuCountShow = new System.Windows.Forms.Label();
            this.labelOnlinePuCount = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPuCountShow
            // 
            this.labelPuCountShow.AutoSize = true;
            this.labelPuCountShow.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelPuCountShow.Location = new System.Drawing.Point( 3, 0 );
            this.labelPuCountShow.Name = "labelPuCountShow";
            this.labelPuCountShow.Size = new System.Drawing.Size( 89, 47 );
            this.labelPuCountShow.TabIndex = 0;
            this.labelPuCountShow.Text = "当前设备总数：";
            this.labelPuCountShow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelPuCount
            // 
            this.labelPuCount.AutoSize = true;
            this.labelPuCount.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelPuCount.Font = new System.Drawing.Font( "宋体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)) );
            this.labelPuCount.Location = new System.Drawing.Point( 98, 0 );
            this.labelPuCount.Name = "labelPuCount";
            this.labelPuCount.Size = new System.Drawing.Size( 15, 47 );
            this.labelPuCount.TabIndex = 1;
            this.labelPuCount.Text = "0";
            this.labelPuCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOnlinePuCountShow
            // 
            this.labelOnlinePuCountShow.AutoSize = true;
            this.labelOnlinePuCountShow.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelOnlinePuCountShow.Location = new System.Drawing.Point( 170, 0 );
            this.labelOnlinePuCountShow.Name = "labelOnlinePuCountShow";
            this.labelOnlinePuCountShow.Size = new System.Drawing.Size( 77, 47 );
            this.labelOnlinePuCountShow.TabIndex = 2;
            this.labelOnlinePuCountShow.Text = "在线设备数：";
            this.labelOnlinePuCountShow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelOnlinePuCount
            // 
            this.labelOnlinePuCount.AutoSize = true;
            this.labelOnlinePuCount.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelOnlinePuCount.Font = new System.Drawing.Font( "宋体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)) );
            this.labelOnlinePuCount.Location = new System.Drawing.Point( 253, 0 );
            this.labelOnlinePuCount.Name = "labelOnlinePuCount";
            this.labelOnlinePuCount.Size = new System.Drawing.Size( 15, 47 );
            this.labelOnlinePuCount.TabIndex = 3;
            this.labelOnlinePuCount.Text = "0";
            this.labelOnlinePuCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle() );
            this.tableLayoutPanel1.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 50F ) );
            this.tableLayoutPanel1.Controls.Add( this.labelPuCountShow, 0, 0 );
            this.tableLayoutPanel1.Controls.Add( this.labelOnlinePuCount, 3, 0 );
            this.tableLayoutPanel1.Controls.Add( this.labelPuCount, 1, 0 );
            this.tableLayoutPanel1.Controls.Add( this.labelOnlinePuCountShow, 2, 0 );
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point( 0, 0 );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this.tableLayoutPanel1.Size = new System.Drawing.Size( 322, 47 );
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // PuQuantityShow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add( this.tableLayoutPanel1 );
            this.Name = "PuQuantityShow";
            this.Size = new System.Drawing.Size( 322, 47 );
            this.Load += new System.EventHandler( this.PuQuantityShow_Load );
            this.tableLayoutPanel1.ResumeLayout( false );
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout( false );
        }

    }
}
