namespace EvneTra
{
	partial class FormPropagandaUA
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPropagandaUA));
			this.btn_StartPropaganda = new System.Windows.Forms.Button();
			this.listViewPropagandaUA = new System.Windows.Forms.ListView();
			this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderAccount = new System.Windows.Forms.ColumnHeader();
			this.removeAllUAFromReadyList = new System.Windows.Forms.Button();
			this.addAllUAToReadyList = new System.Windows.Forms.Button();
			this.treeViewUAList = new System.Windows.Forms.TreeView();
			this.imageListGroupUser = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// btn_StartPropaganda
			// 
			this.btn_StartPropaganda.Location = new System.Drawing.Point(252, 15);
			this.btn_StartPropaganda.Name = "btn_StartPropaganda";
			this.btn_StartPropaganda.Size = new System.Drawing.Size(100, 100);
			this.btn_StartPropaganda.TabIndex = 10;
			this.btn_StartPropaganda.UseVisualStyleBackColor = true;
			this.btn_StartPropaganda.Click += new System.EventHandler(this.btn_StartPropaganda_Click);
			// 
			// listViewPropagandaUA
			// 
			this.listViewPropagandaUA.BackColor = System.Drawing.Color.AliceBlue;
			this.listViewPropagandaUA.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderStatus,
			this.columnHeaderName,
			this.columnHeaderAccount});
			this.listViewPropagandaUA.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.listViewPropagandaUA.FullRowSelect = true;
			this.listViewPropagandaUA.Location = new System.Drawing.Point(313, 136);
			this.listViewPropagandaUA.Name = "listViewPropagandaUA";
			this.listViewPropagandaUA.Size = new System.Drawing.Size(274, 285);
			this.listViewPropagandaUA.TabIndex = 6;
			this.listViewPropagandaUA.UseCompatibleStateImageBehavior = false;
			this.listViewPropagandaUA.View = System.Windows.Forms.View.Details;
			this.listViewPropagandaUA.DoubleClick += new System.EventHandler(this.listViewPropagandaUA_DoubleClick);
			// 
			// columnHeaderStatus
			// 
			this.columnHeaderStatus.Text = "状态";
			this.columnHeaderStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderStatus.Width = 65;
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "姓名";
			this.columnHeaderName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderName.Width = 119;
			// 
			// columnHeaderAccount
			// 
			this.columnHeaderAccount.Text = "账号";
			this.columnHeaderAccount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderAccount.Width = 85;
			// 
			// removeAllUAFromReadyList
			// 
			this.removeAllUAFromReadyList.Location = new System.Drawing.Point(394, 99);
			this.removeAllUAFromReadyList.Name = "removeAllUAFromReadyList";
			this.removeAllUAFromReadyList.Size = new System.Drawing.Size(141, 31);
			this.removeAllUAFromReadyList.TabIndex = 9;
			this.removeAllUAFromReadyList.Text = "移除全部";
			this.removeAllUAFromReadyList.UseVisualStyleBackColor = true;
			this.removeAllUAFromReadyList.Click += new System.EventHandler(this.removeAllUAFromReadyList_Click);
			// 
			// addAllUAToReadyList
			// 
			this.addAllUAToReadyList.Location = new System.Drawing.Point(75, 99);
			this.addAllUAToReadyList.Name = "addAllUAToReadyList";
			this.addAllUAToReadyList.Size = new System.Drawing.Size(141, 31);
			this.addAllUAToReadyList.TabIndex = 8;
			this.addAllUAToReadyList.Text = "添加全部";
			this.addAllUAToReadyList.UseVisualStyleBackColor = true;
			this.addAllUAToReadyList.Click += new System.EventHandler(this.addAllUAToReadyList_Click);
			// 
			// treeViewUAList
			// 
			this.treeViewUAList.BackColor = System.Drawing.Color.AliceBlue;
			this.treeViewUAList.CheckBoxes = true;
			this.treeViewUAList.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.treeViewUAList.ImageIndex = 0;
			this.treeViewUAList.ImageList = this.imageListGroupUser;
			this.treeViewUAList.Indent = 10;
			this.treeViewUAList.ItemHeight = 24;
			this.treeViewUAList.Location = new System.Drawing.Point(24, 136);
			this.treeViewUAList.Name = "treeViewUAList";
			this.treeViewUAList.SelectedImageIndex = 0;
			this.treeViewUAList.ShowLines = false;
			this.treeViewUAList.Size = new System.Drawing.Size(274, 285);
			this.treeViewUAList.TabIndex = 7;
			this.treeViewUAList.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewUAList_AfterCheck);
			this.treeViewUAList.DoubleClick += new System.EventHandler(this.treeViewUAList_DoubleClick);
			// 
			// imageListGroupUser
			// 
			this.imageListGroupUser.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGroupUser.ImageStream")));
			this.imageListGroupUser.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListGroupUser.Images.SetKeyName(0, "GroupEnable_24.png");
			this.imageListGroupUser.Images.SetKeyName(1, "user_online.png");
			this.imageListGroupUser.Images.SetKeyName(2, "user_offline.png");
			this.imageListGroupUser.Images.SetKeyName(3, "ServerOnLine.png");
			this.imageListGroupUser.Images.SetKeyName(4, "ServerOffLine.png");
			this.imageListGroupUser.Images.SetKeyName(5, "UaOnline.png");
			// 
			// FormPropagandaUA
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(606, 447);
			this.Controls.Add(this.btn_StartPropaganda);
			this.Controls.Add(this.listViewPropagandaUA);
			this.Controls.Add(this.removeAllUAFromReadyList);
			this.Controls.Add(this.addAllUAToReadyList);
			this.Controls.Add(this.treeViewUAList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "FormPropagandaUA";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "喊话";
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPropagandaUA_FormClosing);
			this.Load += new System.EventHandler(this.FormPropagandaUA_Load);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button btn_StartPropaganda;
		private System.Windows.Forms.ListView listViewPropagandaUA;
		private System.Windows.Forms.ColumnHeader columnHeaderStatus;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderAccount;
		private System.Windows.Forms.Button removeAllUAFromReadyList;
		private System.Windows.Forms.Button addAllUAToReadyList;
		private System.Windows.Forms.TreeView treeViewUAList;
		public System.Windows.Forms.ImageList imageListGroupUser;
	}
}
