/*
 * Manages the key page of the settings control. The device tree lists one session's devices, and
 * checking nodes records their ids in m_TreeViewSelListName; the delete button removes the keys
 * for those ids, or for the default entry. Stored keys live in m_globalParam.LocalKeyDataTable as
 * Base64 text that is decoded and SM4-decrypted before display, and after deletions the table is
 * written back to DecodeKey.dat under the user location. Tree building and deletions run on
 * background tasks and hand their results to the UI thread through BeginInvoke. Status messages go
 * to labelShowRes and are cleared by m_SetKeyResTimer, which InitKeyTimer creates.
 */
using Microsoft.Win32;
using SelraRix;
using static SelraRix.CuSession;
using BrariDex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace EvneTra
{
    public partial class SettingDialog : UserControl, AutoUpdateService.IUpdateClient
    {
        private void buttonDel_Click(object sender, EventArgs e)
        {
            // The type is read here on the UI thread because the delete tasks below run off it and
            // must not touch the combo box.
            string EncDecType = comboBoxEncDecType.Text;
            textBoxKeyValue.Clear();

            // The text "default" selects the shared default key instead of the checked devices;
            // string.Compare is case-sensitive here, so "Default" takes the multi-device path.
            if (string.Compare(textBoxPuID.Text, "default") == 0)
            {
                // The cached default key is emptied before the call, so even when NoEncrypt fails,
                // clearResource and an empty selection afterwards show an empty key.
                m_deFaultKey = "";
                if (NoEncrypt("default", "1234567812345678", EncDecType))
                {
                    labelShowRes.Text = szDelSucc + "default";
                    m_SetKeyResTimer.Enabled = true;
                }
                else
                {
                    labelShowRes.Text = szDelFaild + "default";
                    m_SetKeyResTimer.Enabled = true;
                    // On failure the default row stays in the local table and in the file.
                    return;
                }

                MainSm4 SM4 = new MainSm4();
                SM4.Encrypt_ECB("SM4_KEY_PLACEHOLDER", false, String.Empty);
                // The default row is removed from the in-memory table, and then the whole table is
                // rewritten to DecodeKey.dat so the file mirrors it.
                CSVHelper.DelDataTable(ref m_globalParam.LocalKeyDataTable, "default");
                string filepath = m_globalParam.localData.UserLocation + "\\DecodeKey.dat";
                CSVHelper.SaveCSV(m_globalParam.LocalKeyDataTable, filepath);
                return;
            }

            // The selected ids are copied so the background tasks work on a snapshot; later checks
            // in the tree change m_TreeViewSelListName but not this list.
            List<string> delPuids = new List<string>();
            for (int i = 0; i < m_TreeViewSelListName.Count; i++)
            {
                delPuids.Add((string)m_TreeViewSelListName[i]);
            }
            // An outer task waits for all deletions so the UI thread never blocks on Task.WaitAll.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                Task<bool>[] delTasks = new Task<bool>[delPuids.Count];
                for (int i = 0; i < delPuids.Count; i++)
                {
                    // The id is copied into a local on each iteration so each lambda gets its own
                    // id, not the loop variable's final value.
                    string puid = delPuids[i];
                    delTasks[i] = System.Threading.Tasks.Task.Factory.StartNew(() => DelEncrypt(puid, EncDecType));
                }
                // With no ids selected the array is empty and WaitAll returns at once, so the file
                // is rewritten unchanged and the label reports zero.
                Task.WaitAll(delTasks);
                this.BeginInvoke(new Action(() =>
                {
                    // Only the last failing id is kept for the message, but every successful id is
                    // still removed from the table.
                    string failPuid = null;
                    for (int i = 0; i < delPuids.Count; i++)
                    {
                        if (!delTasks[i].Result)
                        {
                            failPuid = delPuids[i];
                            continue;
                        }
                        CSVHelper.DelDataTable(ref m_globalParam.LocalKeyDataTable, delPuids[i]);
                    }
                    CSVHelper.SaveCSV(m_globalParam.LocalKeyDataTable, m_globalParam.localData.UserLocation + "\\DecodeKey.dat");
                    // For example, with three ids where the second fails, ids one and three leave
                    // the table and the label shows szDelFaild followed by the second id.
                    labelShowRes.Text = failPuid != null ? szDelFaild + failPuid : szDelSucc + delPuids.Count;
                    m_SetKeyResTimer.Enabled = true;
                }));
            });
        }

        /// <summary>
        /// 仅仅更新前端panel的puList，不去请求服务器
        /// </summary>
        /// <param name="sess"></param>
        /// <param name="puFilter">过滤器，不为null时则过滤</param>
        public void UpdatePuList(Session sess,bool force=false,string puFilter=null)
        {
            // Nothing is drawn for a missing or empty session. Without force an already filled
            // tree is kept, so a caller must pass force to rebuild it, as the filter handler does.
            if (sess == null || sess.puList == null  || sess.puList.Count == 0)
            {
                return;
            }
            if (!force && mTreePuListPlay.Nodes.Count > 0)
            {
                return;
            }
            // Builds the whole node tree off the UI thread: one session node holding its online
            // devices sorted by name, followed by the offline ones.
            Func<object, TreeNode> func = new Func<object, TreeNode>((obj) =>
            {
                Session session = obj as Session;

                if (session == null)
                {
                    return null;
                }
                List<Pu> onlineList = new List<Pu>();
                List<Pu> offlineList = new List<Pu>();
                for (int j = 0; j < session.puList.Count; j++)
                {
                    Pu pu = session.puList[j] as Pu;
                    if (pu == null)
                    {
                        continue;
                    }
                    bool isadded = false;
                    if (puFilter != null)
                    {
                        // A filter of only spaces counts as empty and keeps every device.
                        // Otherwise a device stays when its name or id contains the filter,
                        // ignoring case; for example, "ab" keeps a device with id "XAB1".
                        puFilter = puFilter.Trim();
                        if (puFilter.Length == 0)
                        {
                            isadded = true;
                        }
                        else
                        {
                            if (pu.Name.ToUpper().Contains(puFilter.ToUpper()) ||
                                pu.id.ToUpper().Contains(puFilter.ToUpper()))
                            {
                                isadded = true;
                            }
                        }
                    }
                    else
                    {
                        isadded = true;
                    }

                    if (isadded)
                    {
                        if (pu.onlineStatus)
                        {
                            onlineList.Add(pu);
                        }
                        else
                        {
                            offlineList.Add(pu);
                        }
                    }
                }
                //排序,按照名称
                Comparison<Pu> comparison = new Comparison<Pu>((Pu a, Pu b) =>
                    {
                        // Devices with a missing name compare equal to everything, so their place
                        // after sorting is not defined.
                        if (a != null && b != null && a.Name != null && b.Name != null)
                        {
                            return a.Name.CompareTo(b.Name);
                        }
                        return 0;
                    });
                onlineList.Sort(comparison);
                offlineList.Sort(comparison);
                //设备列表
                Action<List<Pu>, TreeNode[]> fillFunc = new Action<List<Pu>, TreeNode[]>((puList, nodeArray) =>
                {
                    for (int i = 0; i < puList.Count; i++)
                    {
                        Pu pu = puList[i];
                        if (pu != null)
                        {
                            TreeNode node = new TreeNode();
                            //结点数据:设备id
                            string AlgoName;
                            // When the lookup gives an empty algorithm name, the node shows only
                            // name and id; otherwise the algorithm is appended and the tooltip
                            // shows the decrypted key.
                            AlgoName = CSVHelper.FindDataTable(m_globalParam.LocalKeyDataTable, pu.id, "Arithmetic");
                            node.Tag = new ControlTag(TagDataType.PU) { TagPu = pu };
                            node.Name = pu.id;
                            if (AlgoName == "")
                            {
                                node.Text = String.Format("{0}({1})", pu.Name, pu.id);
                            }
                            else
                            {
                                node.Text = String.Format("{0}({1})({2})", pu.Name, pu.id, AlgoName);
                                string keyValue = CSVHelper.FindDataTable(m_globalParam.LocalKeyDataTable, pu.id, "key");
                                // The stored key is decoded from Base64 as UTF-8 and then
                                // decrypted with SM4 in ECB mode to get the plain key.
                                keyValue = CSVHelper.DecodeBase64("utf-8", keyValue);
                                MainSm4 SM4Crypt = new MainSm4();                              
                                node.ToolTipText = SM4Crypt.Decrypt_ECB("SM4_KEY_PLACEHOLDER", false, keyValue);
                            }
                            node.ForeColor = pu.onlineStatus ? Color.Green : Color.Gray;
                            // Node index matches list index, so each array holds nodes in sorted
                            // order.
                            nodeArray[i] = node;
                        }
                    }
                });
                // An array stays null for an empty group so that AddRange is skipped for it.
                TreeNode[] onlineArray = null;
                TreeNode[] offlineArray = null;
                if (onlineList.Count > 0)
                {
                    onlineArray = new TreeNode[onlineList.Count];
                    fillFunc(onlineList, onlineArray);
                }
                if (offlineList.Count > 0)
                {
                    offlineArray = new TreeNode[offlineList.Count];
                    fillFunc(offlineList, offlineArray);
                }

                //会话列表
                TreeNode nodeSession = new TreeNode();
                nodeSession.Tag = new ControlTag(TagDataType.SESSION) { TagSession = session };
                nodeSession.Text = session.Name;
                if (onlineArray != null)
                {
                    nodeSession.Nodes.AddRange(onlineArray);
                }
                if (offlineArray != null)
                {
                    nodeSession.Nodes.AddRange(offlineArray);
                }

                return nodeSession;
            });

            // LongRunning asks the scheduler for a dedicated thread; the session is passed as task
            // state and cast back inside func.
            Task<TreeNode> tasksess = System.Threading.Tasks.Task.Factory.StartNew<TreeNode>(func, sess, TaskCreationOptions.LongRunning);
            // The continuation drops faulted or null results and skips the update when the control
            // has no window handle, since BeginInvoke needs one.
            tasksess.ContinueWith(new Action<System.Threading.Tasks.Task<TreeNode>>((t) =>
            {
                if(tasksess.IsFaulted)
                {
                    return;
                }
                if (t.Result == null)
                {
                    return;
                }
                if(!this.IsHandleCreated )
                {
                    return;
                }
                Action<TreeNode> addResultToTreeView = (TreeNode node) => 
                    {
                        // Replaces the previous tree on the UI thread, so the view holds only the
                        // latest build.
                        mTreePuListPlay.Nodes.Clear();
                        mTreePuListPlay.Nodes.Add(node);
                        node.Expand();
                    };
                this.BeginInvoke(addResultToTreeView, t.Result);
            }));
        }

        /// <summary>
        /// Resets the page to its default state: empty tree and selection, empty filter, and the
        /// default key shown for the "default" id. Setting mTxtPuFilter raises TextChanged, which
        /// rebuilds the tree when the trimmed text differs from mLastPuFilter.
        /// </summary>
        public void clearResource()
        {
            mTreePuListPlay.Nodes.Clear();
            m_TreeViewSelListName.Clear();
            textBoxKeyValue.Clear();
            mTxtPuFilter.Text = string.Empty;
            textBoxPuID.Text = "default";
            textBoxKeyValue.Text = m_deFaultKey;
        }

        private void mTreePuListPlay_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only user checks are handled. Checks set in code below raise AfterCheck with an
            // unknown action and are ignored, which stops recursion.
            if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
            {
                textBoxPuID.Clear();

                // A top-level node with children is a session node: checking it selects all its
                // devices, and unchecking clears them and returns to the default id.
                if (e.Node.Parent == null && e.Node.Nodes.Count != 0)
                {
                    if (e.Node.Checked)
                    {
                        for (int i = 0; i < e.Node.Nodes.Count; i++)
                        {
                            // Children that are already checked are skipped so their ids are not
                            // added twice; if all were checked, the id box stays empty after the
                            // Clear above.
                            if (!e.Node.Nodes[i].Checked)
                            {
                                e.Node.Nodes[i].Checked = true;
                                m_TreeViewSelListName.Add(e.Node.Nodes[i].Name);
                                string multi = String.Format("{0}{1}", szMultiSelect, m_TreeViewSelListName.Count);
                                textBoxPuID.Text = multi;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < e.Node.Nodes.Count; i++)
                        {
                            if (e.Node.Nodes[i].Checked)
                            {
                                e.Node.Nodes[i].Checked = false;
                                m_TreeViewSelListName.Remove(e.Node.Nodes[i].Name);
                            }
                        }
                        textBoxPuID.Text = "default";
                    }
                    textBoxKeyValue.Text = "";
                }
                else if (e.Node.Level == 1)
                {
                    // Device nodes sit at level one, and this list is the only record of which
                    // devices are selected.
                    if (e.Node.Checked)
                    {
                        m_TreeViewSelListName.Add(e.Node.Name);
                    }
                    else
                    {
                        m_TreeViewSelListName.Remove(e.Node.Name);
                    }

                    // Two or more ids show a count, one id shows that id and its decrypted key,
                    // and none shows the default id with m_deFaultKey.
                    if (m_TreeViewSelListName.Count > 1)
                    {
                        string multi = String.Format("{0}{1}", szMultiSelect, m_TreeViewSelListName.Count);
                        textBoxPuID.Text = multi;
                    }
                    else if (m_TreeViewSelListName.Count == 1)
                    {
                        textBoxPuID.Text = (string)m_TreeViewSelListName[0];
                        string keyvalue = CSVHelper.FindDataTable(m_globalParam.LocalKeyDataTable, (string)m_TreeViewSelListName[0], "key");
                        if (keyvalue != "")
                        {
                            keyvalue = CSVHelper.DecodeBase64("utf-8", keyvalue);
                            MainSm4 sm4 = new MainSm4();
                            textBoxKeyValue.Text = sm4.Decrypt_ECB("SM4_KEY_PLACEHOLDER", false, keyvalue);
                        }
                        else
                        {
                            textBoxKeyValue.Text = "";
                        }
                    }
                    else if (m_TreeViewSelListName.Count == 0)
                    {
                        textBoxPuID.Text = "default";
                        textBoxKeyValue.Text = m_deFaultKey;
                    }
                }
            }
        }  

        private void mTxtPuFilter_TextChanged(object sender, EventArgs e)
        {
            string filterstring = mTxtPuFilter.Text.Trim();
            // Comparing with the last trimmed filter skips rebuilds for edits that only add or
            // remove surrounding spaces.
            if (mLastPuFilter != filterstring)
            {
                mLastPuFilter = filterstring;
                SelraRix.GlobalParam gparam = SelraRix.GlobalParam.GetInstance();
                if (gparam != null)
                {
                    Session session = gparam.garnemexSession.DefaultSession;
                    // force is true because the tree is already filled and would otherwise be kept
                    // as it is.
                    UpdatePuList(session, true, filterstring);
                }
            }
        }

        private void textBoxKeyValue_Validating(object sender, CancelEventArgs e)
        {
            // Keys shorter than 16 characters are wiped and flagged with errorText, and focus is
            // sent back to the box.
            if (textBoxKeyValue.Text.Length < 16)
            {
                textBoxKeyValue.Text = "";
                errorProvider1.SetError(textBoxKeyValue, errorText);
                textBoxKeyValue.Focus();
            }
            else
            {
                errorProvider1.Clear();
            }
        }

        private void InitKeyTimer()
        {
            if (m_SetKeyResTimer == null)
            {
                m_SetKeyResTimer = new System.Windows.Forms.Timer();
                m_SetKeyResTimer.Tick += SetKeyResTimer_Tick;
            }
            // The interval is reset on every call, while the Tick handler is attached only when
            // the timer is first created, so repeated calls do not stack handlers.
            m_SetKeyResTimer.Interval = 3000;
        }

        private void SetKeyResTimer_Tick(object sender, EventArgs e)
        {
            // Each enable by the delete handler shows a message for about three seconds; Tick
            // clears it and disables the timer, so it fires once per enable.
            labelShowRes.Text = "";
            m_SetKeyResTimer.Enabled = false;
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed designer components are disposed only when disposing is true, not when
            // called from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
