namespace EvneTra
{
	partial class UCDownloadFileItemList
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

		#region 组件设计器生成的代码

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// UCDownloadFileItemList
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "UCDownloadFileItemList";
			this.Size = new System.Drawing.Size(361, 211);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
