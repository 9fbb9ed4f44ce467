/*
 * Shows a tree of picture folders and drives FTP search, upload and sync for the nodes in it.
 * refreshPuList or refreshSession builds one root node for the Nru returned by nruList.getNru(),
 * with one child per Pu in the session lists. Each Pu node gets folder children that mirror local
 * directories under DownloadFileSavePath\<nru id>\<pu folder>. The Pu context menu either searches
 * or copies chosen files into a local Upload or Face folder and queues them for upload. FTP work
 * goes step by step through the public callbacks onLoginNruFtpOk, onFtpMkdir and
 * onFtpUploadSuccess. These share m_currentNru, m_currentPu, uploadList and m_dirDepth, so a tree
 * must be built before any menu action runs.
 */
namespace EvneTra
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class PicCompareLeft : UserControl
    {
        private CheckBox checkBoxDatePeriodEnable;
        private IContainer components;
        private ContextMenuStrip contextMenuStrip_Nru;
        private ContextMenuStrip contextMenuStrip_Pu;
        private DateTimePicker dateTimePickerBegin;
        private DateTimePicker dateTimePickerEnd;
        private ImageList imageList_PicCompare;
        private OpenFileDialog openFileDialog;
        /// <summary>
        /// Assigned as the tree's TreeViewNodeSorter in the constructor, so nodes are ordered by it
        /// as they are added.
        /// </summary>
        private PicCompareTreeNodeSort m_treeNodeSort;
        /// <summary>
        /// Set by refreshPuList and refreshSession. It holds the FTP handle, the search filter and
        /// the remote upload directory that every FTP step reads and updates.
        /// </summary>
        private NruList.Nru m_currentNru;
        /// <summary>
        /// Channel index passed to searchRecordFile: -1 for a search from the menu,
        /// picture.iChannelIndex for a sync started by startSyn.
        /// </summary>
        private int m_currentIndex;
        /// <summary>
        /// The Pu node last clicked, or the node found by startSyn. Its Name is the id used to name
        /// searches, sync commands and uploaded files.
        /// </summary>
        private TreeNode m_currentPu;
        /// <summary>
        /// Folder node last clicked. Clicking the same node again does not reload the file list.
        /// </summary>
        private TreeNode m_currentFolder;
        /// <summary>
        /// These indices follow the order of SetKeyName in InitializeComponent. The node builders
        /// use the same numbers as literals.
        /// </summary>
        private const int SERVER_ONLINE_IMAGE = 0;
        private const int SERVER_OFFLINE_IMAGE = 1;
        private const int PU_ONLINE_IMAGE = 2;
        private const int PU_OFFLINE_IMAGE = 3;
        private const int FOLDER_IMAGE = 4;
        /// <summary>
        /// Sync requests that onGetPuSynCmd defers while the target nru has a transfer running
        /// (hTransfer non-zero).
        /// </summary>
        public ArrayList m_synList;
        private MonitorGlobalParam m_globalParam;
        /// <summary>
        /// Number of FTP CD steps taken into subdirectories since the last upload.
        /// onFtpUploadSuccess sends ".." this many times to get back to where it started. It is
        /// reset to 0 when mkdir or an upload fails.
        /// </summary>
        private int m_dirDepth;
        /// <summary>
        /// Local paths of copied files waiting to be uploaded. Index 0 is the file in progress, and
        /// onFtpUploadSuccess removes it.
        /// </summary>
        private ArrayList uploadList;
        /// <summary>
        /// Set only when uploadPuPic has to log in before it can upload.
        /// </summary>
        public string uploadFolder;
        private ToolStripMenuItem ToolStripMenuItem_Face;
        private ToolStripMenuItem ToolStripMenuItem_Refresh;
        private ToolStripMenuItem ToolStripMenuItem_SYN;
        private ToolStripMenuItem ToolStripMenuItem_Upload;
        private TreeView treeView_PicCompare;

        /// <summary>
        /// Stored in each TreeNode.Tag. Click handlers and finders cast Tag to this enum to tell
        /// node kinds apart.
        /// </summary>
        public enum NodeType
        {
            NRU = 0,
            PU = 1,
            FOLDER = 2,
        }

        /// <summary>
        /// Pairs a puid with the picture settings of a sync request that was deferred into
        /// m_synList.
        /// </summary>
        public class SynTarget
        {
            public SelraRix.GARNEMEX_PUCFG_Picture picture;
            public string puid;
        }

        /// <summary>
        /// InitializeComponent must run before the pickers are touched. The begin picker is moved
        /// one day back from its default value, so the initial range is the last day.
        /// </summary>
        public PicCompareLeft(MonitorGlobalParam globalParam)
        {
            this.m_currentNru = null;
            this.m_currentPu = null;
            this.m_currentFolder = null;
            this.uploadFolder = null;
            this.m_dirDepth = 0;

            this.m_currentIndex = -1;
            this.m_globalParam = globalParam;
            this.InitializeComponent();
            this.uploadList = new ArrayList();
            this.m_synList = new ArrayList();
            this.dateTimePickerBegin.Value = this.dateTimePickerBegin.Value.AddDays(-1.0);
            this.m_treeNodeSort = new PicCompareTreeNodeSort();
            this.treeView_PicCompare.TreeViewNodeSorter = this.m_treeNodeSort;
        }

        /// <summary>
        /// The new node's ImageIndex starts at the TreeNode default of -1, so the branch always
        /// sets both image indices to 0.
        /// </summary>
        private TreeNode createNruNode(NruList.Nru nru)
        {
            TreeNode node = new TreeNode();
            node.Name = nru.name;
            node.Text = nru.name;
            node.ContextMenuStrip = this.contextMenuStrip_Nru;
            node.Tag = NodeType.NRU;
            if (node.ImageIndex != 0)
            {
                node.SelectedImageIndex = node.ImageIndex = 0;
            }
            return node;
        }

        /// <summary>
        /// The Pu id becomes Name, which is the key for findPuNode, folder lookup and file naming.
        /// The display name becomes Text. The image is 2 when online and 3 when offline.
        /// </summary>
        private TreeNode createPuNode(SelraRix.CuSession.Pu pu)
        {
            TreeNodeInType node = new TreeNodeInType(TreeNodeInType.Type.Pu);
            node.Name = pu.id;
            node.Text = pu.Name;
            if (pu.onlineStatus)
            {
                node.SelectedImageIndex = node.ImageIndex = 2;
            }
            else
            {
                node.SelectedImageIndex = node.ImageIndex = 3;
            }
            node.ContextMenuStrip = this.contextMenuStrip_Pu;
            node.Tag = NodeType.PU;
            return node;
        }

        /// <summary>
        /// Adds Snapshot, Upload and Face children that mirror local directories for this Pu. It
        /// can be called again on an existing node (onFtpUploadSuccess does so), so every child is
        /// matched by name and reused instead of being added twice.
        /// </summary>
        public void createFolderNode(TreeNode puNode)
        {
            string str = this.m_globalParam.config.DownloadFileSavePath + @"\" + this.m_currentNru.id;
            if (Directory.Exists(str))
            {
                string name = puNode.Name;
                // Zeros are inserted after the last underscore until the name is 11 characters
                // long, e.g. "AB_123" becomes "AB_00000123". Directories on disk may use either
                // the raw or the padded form.
                while (name.Length != 11)
                {
                    name = name.Insert(name.LastIndexOf("_") + 1, "0");
                }
                // The raw-name directory is preferred and the padded one is the fallback. If
                // neither exists, no folder nodes are added.
                if (Directory.Exists(str + @"\" + puNode.Name))
                {
                    str = str + @"\" + puNode.Name;
                }
                else
                {
                    if (!Directory.Exists(str + @"\" + name))
                    {
                        return;
                    }
                    str = str + @"\" + name;
                }
                if (Directory.Exists(str + @"\Snapshot"))
                {
                    TreeNodeInType type = new TreeNodeInType(TreeNodeInType.Type.PuFolder);
                    type.Name = "Snapshot";
                    type.Text = "Snapshot";
                    type.SelectedImageIndex = type.ImageIndex = 4;
                    type.Tag = NodeType.FOLDER;
                    // An existing Snapshot child is reused so that its subfolders are merged into
                    // it rather than into a duplicate.
                    foreach (TreeNodeInType type2 in puNode.Nodes)
                    {
                        if (type2.Name == type.Name)
                        {
                            type = type2;
                            break;
                        }
                    }
                    if (!puNode.Nodes.Contains(type))
                    {
                        puNode.Nodes.Add(type);
                    }
                    // Each subdirectory of Snapshot becomes a child named after its last path
                    // segment, skipping names already present.
                    foreach (string str2 in Directory.GetDirectories(str + @"\Snapshot"))
                    {
                        TreeNodeInType type3 = new TreeNodeInType(TreeNodeInType.Type.PuFolder);
                        type3.Name = str2.Substring(str2.LastIndexOf(@"\") + 1);
                        type3.Text = str2.Substring(str2.LastIndexOf(@"\") + 1);
                        type3.SelectedImageIndex = type3.ImageIndex = 4;
                        type3.Tag = NodeType.FOLDER;
                        foreach (TreeNodeInType type4 in type.Nodes)
                        {
                            if (type4.Name == type3.Name)
                            {
                                type3 = type4;
                                break;
                            }
                        }
                        if (!type.Nodes.Contains(type3))
                        {
                            type.Nodes.Add(type3);
                        }
                    }
                }
                if (Directory.Exists(str + @"\Upload"))
                {
                    TreeNodeInType type6 = new TreeNodeInType(TreeNodeInType.Type.PuFolder);
                    type6.Name = "Upload";
                    type6.Text = "Upload";
                    type6.SelectedImageIndex = type6.ImageIndex = 4;
                    type6.Tag = NodeType.FOLDER;
                    // Upload and Face get a single node each, added only if no child already has
                    // that name. Their contents are not listed as subnodes.
                    bool flag = true;
                    foreach (TreeNode node2 in puNode.Nodes)
                    {
                        if (node2.Name == type6.Name)
                        {
                            flag = false;
                            break;
                        }
                    }
                    if (flag)
                    {
                        puNode.Nodes.Add(type6);
                    }
                }
                if (Directory.Exists(str + @"\Face"))
                {
                    TreeNodeInType type7 = new TreeNodeInType(TreeNodeInType.Type.PuFolder);
                    type7.Name = "Face";
                    type7.Text = "Face";
                    type7.SelectedImageIndex = type7.ImageIndex = 4;
                    type7.Tag = NodeType.FOLDER;
                    bool flag2 = true;
                    foreach (TreeNode node3 in puNode.Nodes)
                    {
                        if (node3.Name == type7.Name)
                        {
                            flag2 = false;
                            break;
                        }
                    }
                    if (flag2)
                    {
                        puNode.Nodes.Add(type7);
                    }
                }
            }
        }

        /// <summary>
        /// With no default save path, only a warning is shown. Otherwise the right-hand records are
        /// cleared and a search starts for the current Pu.
        /// </summary>
        private void ToolStripMenuItem_SYN_Click(object sender, EventArgs e)
        {
            if ("" == this.m_globalParam.config.DownloadFileSavePath)
            {
                string msg = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "NO_DEFAULT_DOWN_PATH_MSG", "请设置默认下载路径");
                this.m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), SelraRix.CuToInterface.SHOW_MSG_TYPE.TYPE_WARNING);
            }
            else
            {
                this.m_globalParam.picCompareRight.clearRecord();
                this.searchPuPic();
            }
        }

        /// <summary>
        /// Only the children of the first root node are searched. Both names are padded to 11
        /// characters and compared after the first underscore, so prefixes differ freely. For
        /// example, node "P_12" matches puid "C_000000012", because both reduce to "000000012".
        /// Returns null when nothing matches.
        /// </summary>
        public TreeNode findPuNode(string puid)
        {
            foreach (TreeNode node in this.treeView_PicCompare.Nodes[0].Nodes)
            {
                if (((NodeType) node.Tag) == NodeType.PU)
                {
                    string str = node.Name;
                    while (str.Length != 11)
                    {
                        // The underscore index taken from node.Name matches its place in str,
                        // because zeros are only inserted after it.
                        str = str.Insert(node.Name.IndexOf("_") + 1, "0");
                    }
                    str = str.Substring(str.IndexOf("_") + 1);
                    string str2 = puid;
                    while (str2.Length != 11)
                    {
                        str2 = str2.Insert(str2.IndexOf("_") + 1, "0");
                    }
                    str2 = str2.Substring(str2.IndexOf("_") + 1);
                    if (str == str2)
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the top-level NRU node whose Name equals nru.name, or null if there is none.
        /// </summary>
        private TreeNode getNruNode(NruList.Nru nru)
        {
            TreeNode node = null;
            foreach (TreeNode node2 in this.treeView_PicCompare.Nodes)
            {
                if ((((NodeType) node2.Tag) == NodeType.NRU) && node2.Name.Equals(nru.name))
                {
                    node = node2;
                    break;
                }
            }
            return node;
        }

        private void ToolStripMenuItem_Refresh_Click(object sender, EventArgs e)
        {
            this.refreshPuList();
        }

        private void loginNruFtp(NruList.Nru nru)
        {
            if (!this.m_globalParam.cuFtp.loginFtp(nru.id, ref nru.ftpHandle))
            {
                nru.ftpHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Does nothing when no session is open. Otherwise it clears the download name and both
        /// handles, so later steps see the nru as logged out.
        /// </summary>
        private void logoutNruFtp()
        {
            if ((this.m_currentNru != null) && (this.m_currentNru.ftpHandle != IntPtr.Zero))
            {
                this.m_globalParam.cuFtp.logoutFtp(this.m_currentNru.ftpHandle);
                this.m_currentNru.currentDownFileName = "";
                this.m_currentNru.ftpHandle = IntPtr.Zero;
                this.m_currentNru.hTransfer = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Creates only the last segment of currentUploadDir, because uploadNext descends one level
        /// at a time. For "P_000000012\Upload" it creates "Upload" in the current remote directory.
        /// On failure the session is closed and the directory and depth are reset, so the next
        /// attempt starts from a fresh login.
        /// </summary>
        private void mkdir()
        {
            string str;
            if (this.m_currentNru.currentUploadDir.IndexOf(@"\") != -1)
            {
                str = this.m_currentNru.currentUploadDir.Substring(this.m_currentNru.currentUploadDir.LastIndexOf(@"\") + 1);
            }
            else
            {
                str = this.m_currentNru.currentUploadDir;
            }
            if (!SelraRix.BVSDKAdapter.SUCCEEDED(SelraRix.BVSDKAdapter.ManagedLayer_BVFtpMkdir(this.m_globalParam.garnemexSdkHandle, this.m_currentNru.ftpHandle, System.Text.Encoding.UTF8.GetBytes(str))))
            {
                string msg = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "CREATE_DIR_FAIL", "创建远端目录失败");
                SelraRix.CuToInterface.showWinMsgBox(msg, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                this.m_globalParam.cuFtp.logoutFtp(this.m_currentNru.ftpHandle);
                this.m_currentNru.ftpHandle = IntPtr.Zero;
                this.m_currentNru.currentUploadDir = "";
                this.m_dirDepth = 0;
            }
        }

        /// <summary>
        /// Events from other FTP sessions are ignored. It enters the directory just made, counts
        /// the level in m_dirDepth and calls uploadNext again, which then makes the next level or
        /// uploads the file.
        /// </summary>
        public void onFtpMkdir(IntPtr ftpSession)
        {
            if (this.m_currentNru.ftpHandle == ftpSession)
            {
                string str;
                if (this.m_currentNru.currentUploadDir.IndexOf(@"\") != -1)
                {
                    str = this.m_currentNru.currentUploadDir.Substring(this.m_currentNru.currentUploadDir.LastIndexOf(@"\") + 1);
                }
                else
                {
                    str = this.m_currentNru.currentUploadDir;
                }
                SelraRix.BVSDKAdapter.ManagedLayer_BVFtpCD(this.m_globalParam.garnemexSdkHandle, this.m_currentNru.ftpHandle, System.Text.Encoding.UTF8.GetBytes(str));
                this.m_dirDepth++;
                this.uploadNext();
            }
        }

        /// <summary>
        /// Only the current upload's transfer handle is handled. The first 11 characters of
        /// currentUploadDir are the padded Pu folder name, used to refresh that Pu's folder nodes
        /// so a new Upload or Face folder appears.
        /// </summary>
        public void onFtpUploadSuccess(IntPtr hTransferHandle)
        {
            if (this.m_currentNru.hUploadTransfer == hTransferHandle)
            {
                string str = this.m_currentNru.currentUploadDir.Substring(0, 11);
                TreeNode puNode = this.findPuNode(str);
                if (puNode != null)
                {
                    this.createFolderNode(puNode);
                }
                this.m_currentNru.hUploadTransfer = IntPtr.Zero;
                this.m_currentNru.currentUploadDir = "";
                // The remote path and currentUploadDir must both be back at the start before the
                // next file. uploadNext rebuilds its path one segment at a time from an empty
                // currentUploadDir.
                while (this.m_dirDepth != 0)
                {
                    SelraRix.BVSDKAdapter.ManagedLayer_BVFtpCD(this.m_globalParam.garnemexSdkHandle, this.m_currentNru.ftpHandle, System.Text.Encoding.UTF8.GetBytes(".."));
                    this.m_dirDepth--;
                }
                // After the last file finishes, a completion status and message are shown and a
                // sync command is sent for the current Pu.
                this.uploadList.RemoveAt(0);
                if (this.uploadList.Count == 0)
                {
                    this.m_globalParam.picCompareRight.setStatus("完成");
                    string msg = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "FILE_UP_SUSS_MSG", "文件上传成功");
                    this.m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), SelraRix.CuToInterface.SHOW_MSG_TYPE.TYPE_WARNING);
                    this.sendPuSynCmd();
                }
                else
                {
                    this.uploadNext();
                }
            }
        }

        /// <summary>
        /// If the nru is unknown or has no transfer running (hTransfer is Zero), the sync starts at
        /// once. Otherwise it is kept in m_synList.
        /// </summary>
        public void onGetPuSynCmd(string puid, SelraRix.GARNEMEX_PUCFG_Picture picture)
        {
            NruList.Nru nru = this.m_globalParam.nruList.getNru(picture.szFTPID);
            if ((nru == null) || (nru.hTransfer == IntPtr.Zero))
            {
                this.startSyn(puid, picture);
            }
            else
            {
                SynTarget target = new SynTarget();
                target.puid = puid;
                target.picture = picture;
                this.m_synList.Add(target);
            }
        }

        public void onLoginNruFtpOk(IntPtr ftpSessionId)
        {
            NruList.Nru nru = this.m_globalParam.nruList.getNru(ftpSessionId);
            if (nru != null)
            {
                if (nru.todo == 1)
                {
                    this.sendSearchPuPic(nru);
                }
                else if (nru.todo == 2)
                {
                    this.uploadNext();
                }
            }
        }

        /// <summary>
        /// Copies each chosen file into DownloadFileSavePath\&lt;nru id&gt;\&lt;padded pu
        /// name&gt;\&lt;folder&gt;\ under a generated name, queues the copy, then starts the
        /// upload. The Pu name is padded as in createFolderNode. Its first character is replaced
        /// with "C" to make the file-name prefix.
        /// </summary>
        private void onClickUpload(string folder)
        {
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string str = this.m_currentPu.Name;
                while (str.Length != 11)
                {
                    str = str.Insert(str.LastIndexOf("_") + 1, "0");
                }
                string str2 = str.Remove(0, 1);
                str2 = str2.Insert(0, "C");
                foreach (string str3 in this.openFileDialog.FileNames)
                {
                    // A path longer than 127 characters stops the loop and returns before
                    // uploadPuPic. Files copied earlier in the loop stay in uploadList.
                    if (str3.Length > 0x7f)
                    {
                        string str4 = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "FILE_OR_PATH_LONG_UP_FAIL_MSG", "文件名或路径过长，上传失败");
                        this.m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(str4), SelraRix.CuToInterface.SHOW_MSG_TYPE.TYPE_WARNING);
                        return;
                    }
                    FileInfo info = new FileInfo(str3);
                    DateTime creationTime = info.CreationTime;
                    // The file's creation time becomes a 15-character stamp: 4-digit year, 2-digit
                    // month and day, an underscore, then 2-digit hour, minute and second.
                    string str5 = string.Format("{0:D4}{1:D2}{2:D2}_{3:D2}{4:D2}{5:D2}", new object[] { creationTime.Year, creationTime.Month, creationTime.Day, creationTime.Hour, creationTime.Minute, creationTime.Second });
                    string path = this.m_globalParam.config.DownloadFileSavePath + @"\" + this.m_currentNru.id;
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    path = path + @"\" + str;
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    path = path + @"\" + folder + @"\";
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    // For Pu "P_12" and file "a.jpg", this gives
                    // ...\P_000000012\Upload\C_000000012_00_<stamp>_a.jpg.
                    path = path + str2 + "_00_" + str5 + "_" + str3.Substring(str3.LastIndexOf(@"\") + 1);
                    // A target that already exists is neither copied nor queued, so picking the
                    // same file with the same creation time again adds nothing.
                    if (!File.Exists(path))
                    {
                        File.Copy(str3, path);
                        this.uploadList.Add(path);
                    }
                }
                this.uploadPuPic(folder);
            }
        }

        private void ToolStripMenuItem_Upload_Click(object sender, EventArgs e)
        {
            this.onClickUpload("Upload");
        }

        /// <summary>
        /// A folder click lists that folder's files in picCompareRight. A Pu click stores the node
        /// in m_currentPu, which the Pu menu actions then use. NodeMouseClick fires for any mouse
        /// button, so right-clicking a Pu also selects it before its menu opens.
        /// </summary>
        private void treeView_PicCompare_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (((NodeType) e.Node.Tag) == NodeType.FOLDER)
            {
                if (!(this.m_currentFolder == e.Node))
                {
                    this.m_currentFolder = e.Node;
                    TreeNode parent = e.Node;
                    string text = parent.Text;
                    // Walks up while the parent is not a Pu, building the relative path. Clicking
                    // "X" under Snapshot gives "Snapshot\X". When the loop ends, parent is the top
                    // folder, so parent.Parent is the Pu node.
                    while (((NodeType) parent.Parent.Tag) != NodeType.PU)
                    {
                        text = parent.Parent.Text + @"\" + text;
                        parent = parent.Parent;
                    }
                    string name = parent.Parent.Name;
                    while (name.Length != 11)
                    {
                        name = name.Insert(name.LastIndexOf("_") + 1, "0");
                    }
                    // Here the padded Pu directory is tried first and the raw name is the
                    // fallback.
                    if (Directory.Exists(this.m_globalParam.config.DownloadFileSavePath + @"\" + this.m_currentNru.id + @"\" + name))
                    {
                        text = this.m_globalParam.config.DownloadFileSavePath + @"\" + this.m_currentNru.id + @"\" + name + @"\" + text;
                    }
                    else
                    {
                        text = this.m_globalParam.config.DownloadFileSavePath + @"\" + this.m_currentNru.id + @"\" + parent.Parent.Name + @"\" + text;
                    }
                    if (Directory.Exists(text))
                    {
                        string[] files = Directory.GetFiles(text);
                        // A missing or empty folder leaves the right pane as it was.
                        if (files.Length != 0)
                        {
                            this.m_globalParam.picCompareRight.showFiles(files);
                        }
                    }
                }
            }
            else if (((NodeType) e.Node.Tag) == NodeType.PU)
            {
                this.m_currentPu = e.Node;
            }
        }

        private void ToolStripMenuItem_Face_Click(object sender, EventArgs e)
        {
            this.onClickUpload("Face");
        }

        /// <summary>
        /// Rebuilds the whole tree from every session's Pu list under a single root for the nru
        /// from getNru(). A null SessionList leaves the tree untouched. A null nru leaves the tree
        /// empty.
        /// </summary>
        public void refreshPuList()
        {
            if (this.m_globalParam.garnemexSession.SessionList != null)
            {
                this.treeView_PicCompare.Nodes.Clear();
                this.m_currentNru = this.m_globalParam.nruList.getNru();
                if (this.m_currentNru != null)
                {
                    TreeNode node = this.createNruNode(this.m_currentNru);
                    for (int i = 0; i < this.m_globalParam.garnemexSession.SessionList.Count; i++)
                    {
                        SelraRix.CuSession.Session session = (SelraRix.CuSession.Session) this.m_globalParam.garnemexSession.SessionList[i];
                        if (session.puList != null)
                        {
                            for (int j = 0; j < session.puList.Count; j++)
                            {
                                TreeNode node2 = this.createPuNode((SelraRix.CuSession.Pu) session.puList[j]);
                                this.createFolderNode(node2);
                                node.Nodes.Add(node2);
                            }
                        }
                    }
                    this.treeView_PicCompare.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// The first result batch rebuilds the tree with just that session, and later batches are
        /// appended. BeginUpdate and EndUpdate keep the tree from redrawing during each change.
        /// </summary>
        public void refreshSearchPuList(SelraRix.CuSession.Session session, ArrayList puList, bool bFirstResult)
        {
            if (bFirstResult)
            {
                this.treeView_PicCompare.BeginUpdate();
                this.refreshSession(session);
                this.treeView_PicCompare.EndUpdate();
            }
            else
            {
                this.treeView_PicCompare.BeginUpdate();
                this.addSearchPUList(session, puList);
                this.treeView_PicCompare.EndUpdate();
            }
        }

        /// <summary>
        /// Same as refreshPuList, but only the session that is the same object as the argument adds
        /// its Pu nodes.
        /// </summary>
        public void refreshSession(SelraRix.CuSession.Session session)
        {
            if (this.m_globalParam.garnemexSession.SessionList != null)
            {
                this.treeView_PicCompare.Nodes.Clear();
                this.m_currentNru = this.m_globalParam.nruList.getNru();
                if (this.m_currentNru != null)
                {
                    TreeNode node = this.createNruNode(this.m_currentNru);
                    for (int i = 0; i < this.m_globalParam.garnemexSession.SessionList.Count; i++)
                    {
                        SelraRix.CuSession.Session session2 = (SelraRix.CuSession.Session) this.m_globalParam.garnemexSession.SessionList[i];
                        if ((session2 == session) && (session2.puList != null))
                        {
                            for (int j = 0; j < session2.puList.Count; j++)
                            {
                                TreeNode node2 = this.createPuNode((SelraRix.CuSession.Pu) session2.puList[j]);
                                this.createFolderNode(node2);
                                node.Nodes.Add(node2);
                            }
                        }
                    }
                    this.treeView_PicCompare.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Appends Pu nodes under the root matching m_currentNru. It does nothing for a null or
        /// empty list, a null m_currentNru or a missing root.
        /// </summary>
        public void addSearchPUList(SelraRix.CuSession.Session session, ArrayList newPuList)
        {
            if (((session != null) && (newPuList != null)) && (newPuList.Count > 0))
            {
                if (this.m_currentNru != null)
                {
                    TreeNode nruNode = this.getNruNode(this.m_currentNru);
                    if (nruNode != null)
                    {
                        for (int i = 0; i < newPuList.Count; i++)
                        {
                            SelraRix.CuSession.Pu pu = (SelraRix.CuSession.Pu) newPuList[i];
                            TreeNode node2 = this.createPuNode(pu);
                            this.createFolderNode(node2);
                            nruNode.Nodes.Add(node2);
                        }
                    }
                }
            }
        }

        private void searchPuPic()
        {
            if (this.m_currentNru != null)
            {
                this.m_currentNru.filter.records.Clear();
                this.m_currentNru.filter.beginTime = this.BeginDate;
                this.m_currentNru.filter.endTime = this.EndDate;
                this.m_currentIndex = -1;
                this.m_currentNru.todo = 1;
                if (this.m_currentNru.ftpHandle == IntPtr.Zero)
                {
                    this.loginNruFtp(this.m_currentNru);
                }
                else
                {
                    this.sendSearchPuPic(this.m_currentNru);
                }
            }
        }

        /// <summary>
        /// The handle and time range come from the nru argument, while the Pu name and channel
        /// index come from fields that searchPuPic or startSyn set. On failure it warns and logs
        /// out, so the next search logs in again.
        /// </summary>
        private void sendSearchPuPic(NruList.Nru nru)
        {
            if (!this.m_globalParam.cuFtp.searchRecordFile(nru.ftpHandle, nru.filter.beginTime, nru.filter.endTime, this.m_currentPu.Name, this.m_currentIndex, 2, IntPtr.Zero))
            {
                string msg = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "QUERY_FAIL_MSG", "查询失败,请重新查询");
                this.m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), SelraRix.CuToInterface.SHOW_MSG_TYPE.TYPE_WARNING);
                this.logoutNruFtp();
            }
        }

        /// <summary>
        /// Searches for the "C"-prefixed Pu name, the prefix onClickUpload gives uploaded file
        /// names, over the picker range and on channel -1.
        /// </summary>
        public void sendSearchPuUploadPic()
        {
            this.m_currentNru.filter.beginTime = this.BeginDate;
            this.m_currentNru.filter.endTime = this.EndDate;
            string str = this.m_currentPu.Name;
            str = str.Remove(0, 1);
            str = str.Insert(0, "C");
            if (!this.m_globalParam.cuFtp.searchRecordFile(this.m_currentNru.ftpHandle, this.m_currentNru.filter.beginTime, this.m_currentNru.filter.endTime, str, -1, 2, IntPtr.Zero))
            {
                string msg = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "QUERY_FAIL_MSG", "查询失败,请重新查询");
                this.m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), SelraRix.CuToInterface.SHOW_MSG_TYPE.TYPE_WARNING);
                this.logoutNruFtp();
            }
        }

        /// <summary>
        /// Builds a picture sync request with channel -1, the current nru id as FTP id and the
        /// current time as begin time. It marshals the request into unmanaged memory and sends it
        /// for m_currentPu over the default session. The block is freed in the failure branch.
        /// </summary>
        private void sendPuSynCmd()
        {
            SelraRix.GARNEMEX_PUCFG_Picture cufg_picture;
            cufg_picture = new SelraRix.GARNEMEX_PUCFG_Picture();
            cufg_picture.iChannelIndex = -1;
            cufg_picture.szFTPID = this.m_currentNru.id;
            cufg_picture.stBeginTime.iYear = (short)System.DateTime.Now.Year;
            cufg_picture.stBeginTime.iMonth = (byte)System.DateTime.Now.Month;
            cufg_picture.stBeginTime.iDay = (byte)System.DateTime.Now.Day;
            cufg_picture.stBeginTime.iHour = (byte)System.DateTime.Now.Hour;
            cufg_picture.stBeginTime.iMinute = (byte)System.DateTime.Now.Minute;
            cufg_picture.stBeginTime.iSecond = (byte)System.DateTime.Now.Second;
            IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(SelraRix.GARNEMEX_PUCFG_Picture)));
            System.Runtime.InteropServices.Marshal.StructureToPtr(cufg_picture, ptr, false);
            if (!SelraRix.BVSDKAdapter.SUCCEEDED(SelraRix.BVSDKAdapter.ManagedLayer_CuSynPuPicture(this.m_globalParam.garnemexSdkHandle, this.m_globalParam.garnemexSession.DefaultSession.session, System.Text.Encoding.UTF8.GetBytes(this.m_currentPu.Name), -1, ptr)))
            {
                string msg = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "PICTURE_SYN_CMD_FAIL_MSG", "发送图片同步命令失败");
                this.m_globalParam.cuToInterface.showMessageBox(new SelraRix.Event.EventRecord(msg), SelraRix.CuToInterface.SHOW_MSG_TYPE.TYPE_WARNING);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
            }
        }

        /// <summary>
        /// Searches the nru named by picture.szFTPID from the picture's begin time to now. If the
        /// puid has no node in the tree, it returns before any search. Otherwise m_currentPu and
        /// m_currentIndex are set, because sendSearchPuPic reads them.
        /// </summary>
        public void startSyn(string puid, SelraRix.GARNEMEX_PUCFG_Picture picture)
        {
            NruList.Nru nru = this.m_globalParam.nruList.getNru(picture.szFTPID);
            if (nru != null)
            {
                nru.filter.records.Clear();
                nru.filter.beginTime = new System.DateTime((int) picture.stBeginTime.iYear, (int) picture.stBeginTime.iMonth, (int) picture.stBeginTime.iDay, (int) picture.stBeginTime.iHour, (int) picture.stBeginTime.iMinute, (int) picture.stBeginTime.iSecond);
                nru.filter.endTime = System.DateTime.Now;
                TreeNode node = this.findPuNode(puid);
                if (node != null)
                {
                    this.m_currentPu = node;
                    this.m_currentIndex = picture.iChannelIndex;
                }
                else
                {
                    return;
                }
                nru.todo = 1;
                if (nru.ftpHandle == IntPtr.Zero)
                {
                    this.loginNruFtp(nru);
                }
                else
                {
                    this.sendSearchPuPic(nru);
                }
            }
        }

        /// <summary>
        /// Moves the head of uploadList one step toward being uploaded. For the relative path
        /// "P_000000012\Upload\C_..._a.jpg", the directory part is "P_000000012\Upload\". An empty
        /// currentUploadDir becomes "P_000000012" (the backslash at index 11) and that directory is
        /// made. Next it becomes "P_000000012\Upload" (the backslash at index 18). Once the paths
        /// match, the file is uploaded into the current remote directory.
        /// </summary>
        private void uploadNext()
        {
            if (this.uploadList.Count != 0)
            {
                this.m_globalParam.picCompareRight.setStatus(string.Format("正在上传，剩余{0:D}张", this.uploadList.Count));
                string str = (string) this.uploadList[0];
                string str2 = str.Substring((this.m_globalParam.config.DownloadFileSavePath + @"\" + this.m_currentNru.id + @"\").Length);
                string str3 = str2.Substring(0, str2.LastIndexOf(@"\") + 1);
                // A mismatch means at least one more directory level is needed. mkdir continues
                // the flow through onFtpMkdir.
                if ((this.m_currentNru.currentUploadDir + @"\") != str3)
                {
                    if (str3.IndexOf(@"\") != -1)
                    {
                        this.m_currentNru.currentUploadDir = str3.Substring(0, str3.IndexOf(@"\", this.m_currentNru.currentUploadDir.Length + 1));
                    }
                    else
                    {
                        this.m_currentNru.currentUploadDir = str3;
                    }
                    this.mkdir();
                }
                else
                {
                    IntPtr hTransfer = IntPtr.Zero;
                    str2 = str2.Substring(str2.LastIndexOf(@"\") + 1);
                    if (SelraRix.BVSDKAdapter.SUCCEEDED(SelraRix.BVSDKAdapter.ManagedLayer_BVFtpUpload(this.m_globalParam.garnemexSdkHandle, ref hTransfer, this.m_currentNru.ftpHandle, System.Text.Encoding.UTF8.GetBytes(str2), System.Text.Encoding.UTF8.GetBytes(str), this.m_globalParam.cuFtp.OnTransferEvent)))
                    {
                        // The handle is kept so onFtpUploadSuccess can recognise this transfer.
                        this.m_currentNru.hUploadTransfer = hTransfer;
                    }
                    else
                    {
                        string msg = SelraRix.MultiLanguage.ConvertString("SHOW_BOX_MSG", "UPLOAD", "上传失败");
                        SelraRix.CuToInterface.showWinMsgBox(msg, MessageBoxIcon.Hand, MessageBoxButtons.OK);
                        // On failure the session is closed and the directory and depth are reset,
                        // but uploadList keeps its entries.
                        this.m_globalParam.cuFtp.logoutFtp(this.m_currentNru.ftpHandle);
                        this.m_currentNru.ftpHandle = IntPtr.Zero;
                        this.m_currentNru.currentUploadDir = "";
                        this.m_dirDepth = 0;
                    }
                }
            }
        }

        private void uploadPuPic(string folder)
        {
            if (this.m_currentNru != null)
            {
                this.m_currentNru.filter.records.Clear();
                if (this.m_currentNru.ftpHandle == IntPtr.Zero)
                {
                    this.loginNruFtp(this.m_currentNru);
                    this.m_currentNru.todo = 2;
                    this.uploadFolder = folder;
                }
                else
                {
                    this.uploadNext();
                }
            }
        }

        /// <summary>
        /// Enabling the end date also moves the end up to the begin value if its date falls before
        /// the begin date. When disabled, EndDate reports the current time.
        /// </summary>
        private void checkBoxDatePeriodEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxDatePeriodEnable.Checked)
            {
                this.dateTimePickerEnd.Enabled = true;
                DateTime date = this.dateTimePickerEnd.Value.Date;
                if (date.Date < this.dateTimePickerBegin.Value.Date)
                {
                    date = this.dateTimePickerBegin.Value;
                    this.dateTimePickerEnd.Value = date;
                }
            }
            else
            {
                this.dateTimePickerEnd.Enabled = false;
            }
        }

        private void PicCompareLeft_Load(object sender, EventArgs e)
        {
            // Applies the multi-language font to the control and its children once it loads.
            SelraRix.MultiLanguage.ChangeFont(this);
        }

        public NruList.Nru CurrentNru
        {
            get
            {
                return this.m_currentNru;
            }
        }

        public DateTime BeginDate
        {
            get
            {
                return this.dateTimePickerBegin.Value;
            }
        }

        /// <summary>
        /// With the end date disabled, searches run up to the moment this is read.
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                if (this.checkBoxDatePeriodEnable.Checked)
                {
                    return this.dateTimePickerEnd.Value;
                }
                return DateTime.Now;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. The order of the image list key names sets the image indices
        /// 0 to 4 used by the node builders. The Pu menu items (sync, upload, face) and the Nru
        /// menu's refresh item are wired to their handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PicCompareLeft));
            this.treeView_PicCompare = new TreeView();
            this.imageList_PicCompare = new ImageList(this.components);
            this.contextMenuStrip_Pu = new ContextMenuStrip(this.components);
            this.ToolStripMenuItem_SYN = new ToolStripMenuItem();
            this.ToolStripMenuItem_Upload = new ToolStripMenuItem();
            this.ToolStripMenuItem_Face = new ToolStripMenuItem();
            this.contextMenuStrip_Nru = new ContextMenuStrip(this.components);
            this.ToolStripMenuItem_Refresh = new ToolStripMenuItem();
            this.openFileDialog = new OpenFileDialog();
            this.checkBoxDatePeriodEnable = new CheckBox();
            this.dateTimePickerEnd = new DateTimePicker();
            this.dateTimePickerBegin = new DateTimePicker();
            this.contextMenuStrip_Pu.SuspendLayout();
            this.contextMenuStrip_Nru.SuspendLayout();
            base.SuspendLayout();
            this.treeView_PicCompare.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.treeView_PicCompare.BackColor = Color.Azure;
            this.treeView_PicCompare.CheckBoxes = true;
            this.treeView_PicCompare.ImageIndex = 0;
            this.treeView_PicCompare.ImageList = this.imageList_PicCompare;
            this.treeView_PicCompare.Location = new Point(0, 0x44);
            this.treeView_PicCompare.Name = "treeView_PicCompare";
            this.treeView_PicCompare.SelectedImageIndex = 0;
            this.treeView_PicCompare.Size = new Size(0xe0, 0x174);
            this.treeView_PicCompare.TabIndex = 0;
            this.treeView_PicCompare.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView_PicCompare_NodeMouseClick);
            this.imageList_PicCompare.ImageStream = (ImageListStreamer) resources.GetObject("imageList_PicCompare.ImageStream");
            this.imageList_PicCompare.TransparentColor = Color.Transparent;
            this.imageList_PicCompare.Images.SetKeyName(0, "ServerOnLine.png");
            this.imageList_PicCompare.Images.SetKeyName(1, "ServerOffLine.png");
            this.imageList_PicCompare.Images.SetKeyName(2, "RecordTreePu.png");
            this.imageList_PicCompare.Images.SetKeyName(3, "RecordTreePuOffline.png");
            this.imageList_PicCompare.Images.SetKeyName(4, "Folder.png");
            this.contextMenuStrip_Pu.Items.AddRange(new ToolStripItem[] { this.ToolStripMenuItem_SYN, this.ToolStripMenuItem_Upload, this.ToolStripMenuItem_Face });
            this.contextMenuStrip_Pu.Name = "contextMenuStrip_Pu";
            this.contextMenuStrip_Pu.Size = new Size(0x95, 70);
            this.ToolStripMenuItem_SYN.Name = "ToolStripMenuItem_SYN";
            this.ToolStripMenuItem_SYN.Size = new Size(0x94, 0x16);
            this.ToolStripMenuItem_SYN.Text = "同步";
            this.ToolStripMenuItem_SYN.Click += new EventHandler(this.ToolStripMenuItem_SYN_Click);
            this.ToolStripMenuItem_Upload.Name = "ToolStripMenuItem_Upload";
            this.ToolStripMenuItem_Upload.Size = new Size(0x94, 0x16);
            this.ToolStripMenuItem_Upload.Text = "上传普通图片";
            this.ToolStripMenuItem_Upload.Click += new EventHandler(this.ToolStripMenuItem_Upload_Click);
            this.ToolStripMenuItem_Face.Name = "ToolStripMenuItem_Face";
            this.ToolStripMenuItem_Face.Size = new Size(0x94, 0x16);
            this.ToolStripMenuItem_Face.Text = "上传头像图片";
            this.ToolStripMenuItem_Face.Click += new EventHandler(this.ToolStripMenuItem_Face_Click);
            this.contextMenuStrip_Nru.Items.AddRange(new ToolStripItem[] { this.ToolStripMenuItem_Refresh });
            this.contextMenuStrip_Nru.Name = "contextMenuStrip_Nru";
            this.contextMenuStrip_Nru.Size = new Size(0x7d, 0x1a);
            this.ToolStripMenuItem_Refresh.Name = "ToolStripMenuItem_Refresh";
            this.ToolStripMenuItem_Refresh.Size = new Size(0x7c, 0x16);
            this.ToolStripMenuItem_Refresh.Text = "刷新列表";
            this.ToolStripMenuItem_Refresh.Click += new EventHandler(this.ToolStripMenuItem_Refresh_Click);
            this.openFileDialog.FileName = "openFileDialog";
            this.openFileDialog.Filter = "\"支持的文件格式|*.jpg";
            this.openFileDialog.Multiselect = true;
            this.checkBoxDatePeriodEnable.AutoSize = true;
            this.checkBoxDatePeriodEnable.Location = new Point(0x13, 0x2c);
            this.checkBoxDatePeriodEnable.Name = "checkBoxDatePeriodEnable";
            this.checkBoxDatePeriodEnable.Size = new Size(15, 14);
            this.checkBoxDatePeriodEnable.TabIndex = 6;
            this.checkBoxDatePeriodEnable.UseVisualStyleBackColor = true;
            this.checkBoxDatePeriodEnable.CheckedChanged += new EventHandler(this.checkBoxDatePeriodEnable_CheckedChanged);
            this.dateTimePickerEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePickerEnd.Enabled = false;
            this.dateTimePickerEnd.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerEnd.Location = new Point(0x29, 0x29);
            this.dateTimePickerEnd.MinDate = new DateTime(0x7d0, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new Size(0x9c, 0x15);
            this.dateTimePickerEnd.TabIndex = 5;
            this.dateTimePickerBegin.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dateTimePickerBegin.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerBegin.Location = new Point(0x29, 0x0e);
            this.dateTimePickerBegin.MinDate = new DateTime(0x7d0, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerBegin.Name = "dateTimePickerBegin";
            this.dateTimePickerBegin.Size = new Size(0x9c, 0x15);
            this.dateTimePickerBegin.TabIndex = 4;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.checkBoxDatePeriodEnable);
            base.Controls.Add(this.dateTimePickerEnd);
            base.Controls.Add(this.dateTimePickerBegin);
            base.Controls.Add(this.treeView_PicCompare);
            base.Name = "PicCompareLeft";
            base.Size = new Size(0xe0, 440);
            base.Load += new EventHandler(this.PicCompareLeft_Load);
            this.contextMenuStrip_Pu.ResumeLayout(false);
            this.contextMenuStrip_Nru.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
