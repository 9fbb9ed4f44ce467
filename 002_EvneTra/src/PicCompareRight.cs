using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelraRix;

namespace EvneTra
{
    public class PicCompareRight : UserControl
    {
        /// <summary>
        /// Shared hub used to reach the left pane, the configuration, the Nru list and the message
        /// helpers; it is passed in by the constructor before InitializeComponent runs.
        /// </summary>
        MonitorGlobalParam m_globalParam;

        private System.ComponentModel.IContainer components;
        private ListView listView_Pic;
        private ImageList imageList_Pic;
        private ImageList imageList_FolderFile;
        private Panel panel_Status;
        private Label label_Status;
        private ContextMenuStrip contextMenuStrip_Operation;
        private ToolStripMenuItem ToolStripMenuItem_Open;
        private ToolStripMenuItem ToolStripMenuItem_Delete;

        private ToolStripMenuItem ToolStripMenuItem_OpenFolder;

        /// <summary>
        /// Download cursor: -1 means no chain is running; any other value is the index of the next
        /// list item dowmloadNext will handle.
        /// </summary>
        private int m_currentDownloadIndex = -1;
        private bool m_SearchUpload = true;	//表示本次查询是Upload还是Snapshot

        public PicCompareRight(MonitorGlobalParam globalParam)
        {
            m_globalParam = globalParam;
            InitializeComponent();
        }

        //判断当前是否有查询记录
        public Boolean hasRecord()
        {
            if (listView_Pic.Items.Count == 0) return false;
            else return true;
        }

        public void onGetSearchResult(NruList.Nru nru,
            GARNEMEX_FTP_RecordFileInfo[] records, int result)
        {
            if (nru == null)
            {
                return;
            }
            // True when the search failed, or when it succeeded but neither this batch nor earlier
            // ones put any item in the list.
            if (records.Length == 0 && (result != 0 || (result == 0 && !hasRecord()))) //查询失败或无记录
            {
                if (nru.todo == 1)
                {
                    m_globalParam.picCompareLeft.sendSearchPuUploadPic();
                    nru.todo = 3;
                    return;
                }
                else
                {
                    string str = MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_SEARCH_RESULT_MSG", "无查询结果");
                    m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(str), CuToInterface.SHOW_MSG_TYPE.SHOW_MSGBOX);
                }
            }

            if (result == 0) // 查询成功
            {
                if (nru.todo == 1)
                {
                    m_globalParam.picCompareLeft.sendSearchPuUploadPic();
                    nru.todo = 3;
                }
                else
                {
                    // Starts the download chain only if none is running, so a second result batch
                    // does not restart it from item 0.
                    if (m_currentDownloadIndex == -1)
                    {
                        m_currentDownloadIndex = 0;
                        dowmloadNext();
                    }

                    if (m_globalParam.picCompareLeft.m_synList.Count != 0)
                    {
                        nru.todo = 1;
                        PicCompareLeft.SynTarget synTarget = (PicCompareLeft.SynTarget)m_globalParam.picCompareLeft.m_synList[0];
                        m_globalParam.picCompareLeft.startSyn(synTarget.puid, synTarget.picture);
                        m_globalParam.picCompareLeft.m_synList.RemoveAt(0);
                    }
                    else
                    {
                        nru.todo = 0;
                    }
                }
            }
            else
            {
                // Each record is also kept in nru.filter.records; Tag holds its PU id, which
                // getLocalSaveDir needs later.
                for (int i = 0; i < records.Length; i++)
                {
                    nru.filter.records.Add(records[i]);

                    ListViewItem item = new ListViewItem();
                    item.Tag = records[i].szPUID;
                    // Name holds the server path until the download succeeds or a readable local
                    // file is found, either of which replaces it with the local path. Open, Delete
                    // and Open Folder all act on Name.
                    item.Name = records[i].szFileName;
                    // Text is the part after the last backslash, for example "dir\\a.jpg" gives
                    // "a.jpg"; onFtpDownloadSuccess finds items by this text.
                    item.Text = records[i].szFileName.Substring(records[i].szFileName.LastIndexOf("\\") + 1);
                    string localFile = getLocalSaveDir(records[i].szFileName, records[i].szPUID);
                    // A picture already saved locally is shown at once; if it cannot be loaded the
                    // exception is swallowed and the item keeps no image index set here.
                    if (System.IO.File.Exists(localFile))
                    {
                        try
                        {
                            imageList_Pic.Images.Add(Image.FromFile(localFile));
                            item.ImageIndex = imageList_Pic.Images.Count - 1;
                        }
                        catch { }
                    }
                    else
                    {
                        // Index 0 of imageList_Pic is the default picture loaded from the
                        // resources.
                        item.ImageIndex = 0;
                    }
                    listView_Pic.Items.Add(item);
                }
            }
        }

        public void clearRecord()
        {
            listView_Pic.Items.Clear();
            for (int i = imageList_Pic.Images.Count - 1; i != 0; i--)
            {
                //下标不是从0开始，因为0是默认的picture
                imageList_Pic.Images.RemoveAt(i);
            }
            // showFiles switches the list view to imageList_FolderFile, so the search image list
            // is put back here.
            listView_Pic.LargeImageList = imageList_Pic;
        }

        //右侧显示对应PU目录下的文件
        public void showFiles(string[] files)
        {
            listView_Pic.Items.Clear();
            imageList_FolderFile.Images.Clear();
            // Folder browsing uses its own image list, so the thumbnails from the search are kept.
            listView_Pic.LargeImageList = imageList_FolderFile;

            for (int i = 0; i < files.Length; i++)
            {
                try
                {
                    // A file that cannot be loaded as an image throws before its item is created,
                    // so it is left out of the list.
                    imageList_FolderFile.Images.Add(Image.FromFile(files[i]));

                    ListViewItem item = new ListViewItem();
                    item.Text = files[i].Substring(files[i].LastIndexOf("\\") + 1);
                    item.Name = files[i];
                    item.ImageIndex = i;
                    listView_Pic.Items.Add(item);
                }
                catch { }
            }
        }

        /// <summary>
        /// Builds the local save path: save root, current Nru id, PU id, then "Upload", "Face", or
        /// "Snapshot" plus a date folder.
        /// </summary>
        private String getLocalSaveDir(String szFileName, String szPUID)
        {
            String path = m_globalParam.config.DownloadFileSavePath;
            path += "\\" + m_globalParam.picCompareLeft.CurrentNru.id;

            string fileName = BVSDKAdapter.ParsePathGetFileName(szFileName, -1);
            String szFileDir = BVSDKAdapter.ParsePathGetFileDir(szFileName);
            String szSubName = BVSDKAdapter.ParsePathGetFileName(szFileDir, -1);
            //需要根据目录名称（Upload Face Snapshot）保存到不同目录
            int nSlashCount = fileName.IndexOf('_') + 1;
            nSlashCount = fileName.IndexOf('_', nSlashCount) + 1;
            nSlashCount = fileName.IndexOf('_', nSlashCount) + 1;
            String date = fileName.Remove(0, nSlashCount);
            date = date.Substring(0, date.IndexOf('_'));
            String specialDate = "" + date[0] + date[1] + date[2] + date[3] + "-" + date[4] + date[5]
                + "-" + date[6] + date[7];

            path += "\\" + szPUID;
            if (szSubName == "Upload") path += "\\Upload";
            else if (szSubName == "Face") path += "\\Face";
            else
            {
                path += "\\Snapshot";
                path += "\\" + specialDate;
            }

            return path + "\\" + fileName;
        }

        public void dowmloadNext()
        {
            // Returns when no chain is running, so a stray success callback does not start a new
            // one.
            if (m_currentDownloadIndex == -1) return;

            if (m_currentDownloadIndex < listView_Pic.Items.Count)
            {
                // The shown count is zero-based: with 5 items and the cursor at 0 it reads 0 done
                // and 5 remaining.
                setStatus(String.Format("正在下载第{0:D}张，剩余{1:D}张", m_currentDownloadIndex,
                    listView_Pic.Items.Count - m_currentDownloadIndex));
                String path = getLocalSaveDir(listView_Pic.Items[m_currentDownloadIndex].Name,
                    (String)listView_Pic.Items[m_currentDownloadIndex].Tag);
                // An existing local file that loads is used as is; Name becomes the local path and
                // the method moves straight to the next item by recursion.
                if (System.IO.File.Exists(path))
                {
                    //如果图片文件已经存在，则采用下载后的图片
                    try
                    {
                        Image.FromFile(path);
                    }
                    catch
                    {
                        // A local file that fails to load is downloaded again; the chain then
                        // waits for onFtpDownloadSuccess instead of recursing.
                        m_globalParam.nruList.downloadNruJpgFile(listView_Pic.Items[m_currentDownloadIndex].Name, false);
                        m_currentDownloadIndex++;
                        return;
                    }
                    listView_Pic.Items[m_currentDownloadIndex].Name = path;
                    m_currentDownloadIndex++;
                    dowmloadNext();
                }
                else
                {
                    // The cursor moves on before the download finishes, so the success callback
                    // continues with the next item.
                    m_globalParam.nruList.downloadNruJpgFile(listView_Pic.Items[m_currentDownloadIndex].Name, false);
                    m_currentDownloadIndex++;
                }
            }
            else
            {
                // Every item has been handled; the cursor goes back to -1 so the next search can
                // start a new chain.
                setStatus("完成");
                m_currentDownloadIndex = -1;
            }
        }

        public void onFtpDownloadSuccess(IntPtr hTransfer)
        {
            // The transfer handle identifies which Nru the finished download belongs to; unknown
            // handles are ignored.
            NruList.Nru nru = m_globalParam.nruList.getNruWithTransfer(hTransfer);
            if (nru == null) return;

            String path = nru.localSaveFileName;
            if (path == null) return;

            try
            {
                imageList_Pic.Images.Add(Image.FromFile(path));

                //重新设置图片
                string fileName = BVSDKAdapter.ParsePathGetFileName(path, -1);
                int i = 0;
                for (i = 0; i < listView_Pic.Items.Count; i++)
                {
                    // Matches on the bare file name; only the first item with that Text gets the
                    // new thumbnail and the local path.
                    if (listView_Pic.Items[i].Text == fileName)
                    {
                        listView_Pic.Items[i].ImageIndex = imageList_Pic.Images.Count - 1;
                        listView_Pic.Items[i].Name = path;
                        break;
                    }
                }

                // The result is used to find the PU node in the left tree, whose folder node is
                // then created there so the new file shows up in it.
                String fileDir = BVSDKAdapter.ParsePathGetFileName(path, 11);
                TreeNode node = m_globalParam.picCompareLeft.findPuNode(fileDir);
                if (node != null)
                {
                    m_globalParam.picCompareLeft.createFolderNode(node);
                }
            }
            catch { }

            // The transfer fields are reset and the chain goes on even when loading the image
            // failed above.
            nru.hTransfer = IntPtr.Zero;
            nru.localSaveFileName = "";
            nru.currentDownFileName = "";

            dowmloadNext();
        }

        public void setStatus(String str)
        {
            label_Status.Text = "当前状态：" + str;
        }

        #region 点击文件操作相关方法

        //打开操作窗口
        private void listView_Pic_MouseClick(object sender, MouseEventArgs e)
        {
            // The menu opens only on a right click with an item selected, so the handlers below
            // can read SelectedItems[0]; MultiSelect is off, so at most one item is selected.
            if (e.Button == MouseButtons.Right &&
                listView_Pic.SelectedItems.Count > 0)
                contextMenuStrip_Operation.Show(this, e.Location);
        }

        private void listView_Pic_DoubleClick(object sender, EventArgs e)
        {
            if (listView_Pic.SelectedItems.Count > 0)
            {
                //双击打开文件
                ToolStripMenuItem_Open_Click(sender, e);
            }
        }

        //3个操作项
        private void ToolStripMenuItem_Open_Click(object sender, EventArgs e)
        {
            // Name holds the local path once the picture is downloaded, otherwise the server path
            // set from the search record.
            ListViewItem item = listView_Pic.SelectedItems[0];
            //item.Name存放的图片路径
            m_globalParam.recordDataSheet.openFile(item.Name, RecordCheckWorkingArea.OpenMode.OPEN_MODE_DEFAULT);
        }

        private void ToolStripMenuItem_Delete_Click(object sender, EventArgs e)
        {
            String str = MultiLanguage.ConvertString("SHOW_BOX_MSG", "SURE_DEL_FILE", "是否删除文件 ");
            ListViewItem item = listView_Pic.SelectedItems[0];
            if (CuToInterface.showWinMsgBox(str + item.Text, System.Windows.Forms.MessageBoxIcon.Exclamation,
                System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                // Only the file and the list item go; the thumbnail stays in the image list until
                // clearRecord.
                FileOperation.FileDelete(item.Name);
                listView_Pic.Items.Remove(item);
            }
        }

        private void ToolStripMenuItem_OpenFolder_Click(object sender, EventArgs e)
        {
            ListViewItem item = listView_Pic.SelectedItems[0];
            String dir = item.Name;
            //获取目录
            dir = dir.Substring(0, dir.LastIndexOf("\\"));
            try
            {
                // Quotes are stripped from the path and it is then wrapped in quotes, so explorer
                // gets one argument even when the path has spaces.
                System.Diagnostics.Process.Start("explorer.exe", "\"" + dir.Replace("\"", "") + "\"");
            }
            catch
            {
                String str = MultiLanguage.ConvertString("SHOW_BOX_MSG", "OPEN_FAIL", "打开失败");
                CuToInterface.showWinMsgBox(str, System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.MessageBoxButtons.OK);
            }
        }



        #endregion

        private void PicCompareRight_Load(object sender, EventArgs e)
        {
            // Applies the current language's font to this control and its children once it is
            // loaded.
            MultiLanguage.ChangeFont(this);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns both image lists and the context menu, since they were created with
            // it in InitializeComponent, so disposing it releases them.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PicCompareRight));
            this.listView_Pic = new System.Windows.Forms.ListView();
            this.imageList_Pic = new System.Windows.Forms.ImageList(this.components);
            this.imageList_FolderFile = new System.Windows.Forms.ImageList(this.components);
            this.panel_Status = new System.Windows.Forms.Panel();
            this.label_Status = new System.Windows.Forms.Label();
            this.contextMenuStrip_Operation = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_Open = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_OpenFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_Status.SuspendLayout();
            this.contextMenuStrip_Operation.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView_Pic
            // 
            this.listView_Pic.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_Pic.LargeImageList = this.imageList_Pic;
            this.listView_Pic.Location = new System.Drawing.Point(0, 0);
            this.listView_Pic.MultiSelect = false;
            this.listView_Pic.Name = "listView_Pic";
            this.listView_Pic.Size = new System.Drawing.Size(824, 416);
            this.listView_Pic.TabIndex = 0;
            this.listView_Pic.UseCompatibleStateImageBehavior = false;
            this.listView_Pic.DoubleClick += new System.EventHandler(this.listView_Pic_DoubleClick);
            this.listView_Pic.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_Pic_MouseClick);
            // 
            // imageList_Pic
            // 
            this.imageList_Pic.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_Pic.ImageStream")));
            this.imageList_Pic.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_Pic.Images.SetKeyName(0, "default_picture.jpg");
            // 
            // imageList_FolderFile
            // 
            this.imageList_FolderFile.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imageList_FolderFile.ImageSize = new System.Drawing.Size(240, 160);
            this.imageList_FolderFile.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel_Status
            // 
            this.panel_Status.Controls.Add(this.label_Status);
            this.panel_Status.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Status.Location = new System.Drawing.Point(0, 416);
            this.panel_Status.Name = "panel_Status";
            this.panel_Status.Size = new System.Drawing.Size(824, 29);
            this.panel_Status.TabIndex = 1;
            // 
            // label_Status
            // 
            this.label_Status.AutoSize = true;
            this.label_Status.Location = new System.Drawing.Point(13, 9);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(65, 12);
            this.label_Status.TabIndex = 0;
            this.label_Status.Text = "当前状态：";
            // 
            // contextMenuStrip_Operation
            // 
            this.contextMenuStrip_Operation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Open,
            this.ToolStripMenuItem_Delete,
            this.ToolStripMenuItem_OpenFolder});
            this.contextMenuStrip_Operation.Name = "contextMenuStrip_Operation";
            this.contextMenuStrip_Operation.Size = new System.Drawing.Size(137, 70);
            // 
            // ToolStripMenuItem_Open
            // 
            this.ToolStripMenuItem_Open.Name = "ToolStripMenuItem_Open";
            this.ToolStripMenuItem_Open.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_Open.Text = "打开";
            this.ToolStripMenuItem_Open.Click += new System.EventHandler(this.ToolStripMenuItem_Open_Click);
            // 
            // ToolStripMenuItem_Delete
            // 
            this.ToolStripMenuItem_Delete.Name = "ToolStripMenuItem_Delete";
            this.ToolStripMenuItem_Delete.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_Delete.Text = "删除";
            this.ToolStripMenuItem_Delete.Click += new System.EventHandler(this.ToolStripMenuItem_Delete_Click);
            // 
            // ToolStripMenuItem_OpenFolder
            // 
            this.ToolStripMenuItem_OpenFolder.Name = "ToolStripMenuItem_OpenFolder";
            this.ToolStripMenuItem_OpenFolder.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItem_OpenFolder.Text = "打开文件夹";
            this.ToolStripMenuItem_OpenFolder.Click += new System.EventHandler(this.ToolStripMenuItem_OpenFolder_Click);
            // 
            // PicCompareRight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_Status);
            this.Controls.Add(this.listView_Pic);
            this.Name = "PicCompareRight";
            this.Size = new System.Drawing.Size(824, 445);
            this.Load += new System.EventHandler(this.PicCompareRight_Load);
            this.panel_Status.ResumeLayout(false);
            this.panel_Status.PerformLayout();
            this.contextMenuStrip_Operation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
