namespace EvneTra
{
	partial class FormMapCustomLineFromMarkPoint
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button mBtnMove;
		private System.Windows.Forms.Button mBtnOK;
		private System.Windows.Forms.Button mBtnCancel;
		private System.Windows.Forms.Button mBtnDown;
		private System.Windows.Forms.Button mBtnUp;
		private System.Windows.Forms.Button mBtnDel;
		private System.Windows.Forms.ListBox mListSrc;
		private System.Windows.Forms.ListBox mListDst;
		private System.Windows.Forms.Button mBtnPreview;
		private System.Windows.Forms.Label mLabAllMark;
		private System.Windows.Forms.Label mLabLineMark;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			mBtnMove = new System.Windows.Forms.Button();
			mBtnOK = new System.Windows.Forms.Button();
			mBtnCancel = new System.Windows.Forms.Button();
			mBtnDown = new System.Windows.Forms.Button();
			mBtnUp = new System.Windows.Forms.Button();
            mBtnDel = new System.Windows.Forms.Button();
            mListSrc = new System.Windows.Forms.ListBox();
            mListDst = new System.Windows.Forms.ListBox();
            mBtnPreview = new System.Windows.Forms.Button();
            mLabAllMark = new System.Windows.Forms.Label();
            mLabLineMark = new System.Windows.Forms.Label();
            SuspendLayout();
            //
            // mBtnMove
            //
            mBtnMove.Location = new System.Drawing.Point(179, 77);
            mBtnMove.Name = "mBtnMove";
            mBtnMove.Size = new System.Drawing.Size(50, 23);
            mBtnMove.TabIndex = 1;
            mBtnMove.Text = ">";
            mBtnMove.UseVisualStyleBackColor = true;
            mBtnMove.Click += new System.EventHandler(mButtonClick);
            //
            // mBtnOK
            //
            mBtnOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            mBtnOK.Location = new System.Drawing.Point(412, 12);
            mBtnOK.Name = "mBtnOK";
            mBtnOK.Size = new System.Drawing.Size(60, 23);
            mBtnOK.TabIndex = 4;
            mBtnOK.Text = "OK";
            mBtnOK.UseVisualStyleBackColor = true;
            mBtnOK.Click += new System.EventHandler(mButtonClick);
            //
            // mBtnCancel
            //
            mBtnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            mBtnCancel.Location = new System.Drawing.Point(412, 41);
            mBtnCancel.Name = "mBtnCancel";
            mBtnCancel.Size = new System.Drawing.Size(60, 23);
            mBtnCancel.TabIndex = 5;
            mBtnCancel.Text = "Cancel";
            mBtnCancel.UseVisualStyleBackColor = true;
            mBtnCancel.Click += new System.EventHandler(mButtonClick);
            //
            // mBtnDown
            //
            mBtnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            mBtnDown.Location = new System.Drawing.Point(412, 272);
            mBtnDown.Name = "mBtnDown";
            mBtnDown.Size = new System.Drawing.Size(60, 23);
            mBtnDown.TabIndex = 7;
            mBtnDown.Text = "Down";
            mBtnDown.UseVisualStyleBackColor = true;
            mBtnDown.Click += new System.EventHandler(mButtonClick);
            //
            // mBtnUp
            //
            mBtnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            mBtnUp.Location = new System.Drawing.Point(412, 243);
            mBtnUp.Name = "mBtnUp";
            mBtnUp.Size = new System.Drawing.Size(60, 23);
            mBtnUp.TabIndex = 6;
            mBtnUp.Text = "Up";
            mBtnUp.UseVisualStyleBackColor = true;
            mBtnUp.Click += new System.EventHandler(mButtonClick);
            //
            // mBtnDel
            //
            mBtnDel.Location = new System.Drawing.Point(179, 173);
            mBtnDel.Name = "mBtnDel";
            mBtnDel.Size = new System.Drawing.Size(50, 23);
            mBtnDel.TabIndex = 2;
            mBtnDel.Text = "<";
            mBtnDel.UseVisualStyleBackColor = true;
            mBtnDel.Click += new System.EventHandler(mButtonClick);
            //
            // mListSrc
            //
            mListSrc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left)));
            mListSrc.FormattingEnabled = true;
            mListSrc.Location = new System.Drawing.Point(12, 38);
            mListSrc.Name = "mListSrc";
            mListSrc.ScrollAlwaysVisible = true;
            mListSrc.Size = new System.Drawing.Size(161, 277);
            mListSrc.TabIndex = 0;
            mListSrc.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(ListMouseDoubleClick);
            //
            // mListDst
            //
            mListDst.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left)));
            mListDst.FormattingEnabled = true;
            mListDst.Location = new System.Drawing.Point(235, 38);
            mListDst.Name = "mListDst";
            mListDst.ScrollAlwaysVisible = true;
            mListDst.Size = new System.Drawing.Size(161, 277);
            mListDst.TabIndex = 3;
            mListDst.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(ListMouseDoubleClick);
            //
            // mBtnPreview
            //
            mBtnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            mBtnPreview.Location = new System.Drawing.Point(412, 70);
            mBtnPreview.Name = "mBtnPreview";
            mBtnPreview.Size = new System.Drawing.Size(60, 23);
            mBtnPreview.TabIndex = 8;
            mBtnPreview.Text = "Preview";
            mBtnPreview.UseVisualStyleBackColor = true;
            mBtnPreview.Click += new System.EventHandler(mButtonClick);
            //
            // mLabAllMark
            //
            mLabAllMark.Location = new System.Drawing.Point(13, 12);
            mLabAllMark.Name = "mLabAllMark";
            mLabAllMark.Size = new System.Drawing.Size(100, 23);
            mLabAllMark.TabIndex = 9;
            mLabAllMark.Text = "All mark point";
            mLabAllMark.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // mLabLineMark
            //
            mLabLineMark.Location = new System.Drawing.Point(232, 9);
            mLabLineMark.Name = "mLabLineMark";
            mLabLineMark.Size = new System.Drawing.Size(100, 23);
            mLabLineMark.TabIndex = 10;
            mLabLineMark.Text = "Line mark";
            mLabLineMark.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // FormMapCustomLineFromMarkPoint
            //
            AcceptButton = mBtnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(484, 329);
            Controls.Add(mLabLineMark);
            Controls.Add(mLabAllMark);
            Controls.Add(mBtnPreview);
            Controls.Add(mListDst);
            Controls.Add(mListSrc);
            Controls.Add(mBtnDel);
            Controls.Add(mBtnUp);
            Controls.Add(mBtnDown);
            Controls.Add(mBtnCancel);
            Controls.Add(mBtnOK);
            Controls.Add(mBtnMove);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormMapCustomLineFromMarkPoint";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "编辑标记线";
            Load += new System.EventHandler(FormMapCustomLineFromMarkPoint_Load);
            ResumeLayout(false);
		}
	}
}
