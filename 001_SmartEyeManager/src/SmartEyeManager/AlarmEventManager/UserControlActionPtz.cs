/*
 * Lets the user pick one of seven fixed pan-tilt-zoom operations and, for going to a preset or
 * starting a cruise, choose which preset or cruise line to use. The list positions are tied to the
 * COMBO_IDX constants, which PTZCommand maps to SDK command codes and which PresetNumber uses to
 * decide whether the second selection counts. Preset and cruise names come from the PTZ entries of
 * the parent form's current device, filtered by its current device index. They are refilled
 * whenever the operation changes or onGetPuPtz delivers an entry. The fetch button asks the SDK
 * for the PTZ attributes of the selected device, first adding an empty PTZ entry to the device if
 * none exists for that index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using SelraRix;

namespace SmartEyeManager.AlarmEventManager
{
    public class UserControlActionPtz : UserControl
    {
        /// <summary>
        /// These values are positions in comboBoxPtzAction, so they must match the item order used
        /// both in InitializeComponent and in ChangeLanguage. Reordering either list changes which
        /// command and which preset rule apply.
        /// </summary>
        const int COMBO_IDX_ZOOM_IN        = 0;
        const int COMBO_IDX_ZOOM_OUT       = 1;
        const int COMBO_IDX_FOCUS_FAR      = 2;
        const int COMBO_IDX_FOCUS_NEAR     = 3;
        const int COMBO_IDX_PRE_SET        = 4;
        const int COMBO_IDX_BEGIN_CRUISE   = 5;
        const int COMBO_IDX_END_CRUISE     = 6;

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 控件内容

        private Label                   label1;
        private ComboBox                comboBoxPtzAction;
        private Label                   labelPtz;
        private ComboBox                comboBoxPreset;
        private Button                  buttonGetPreset;

        #endregion 控件内容

        /// <summary>
        /// Both fields are set in the constructor before InitializeComponent and are never
        /// replaced.
        /// </summary>
        private ManagerGlobalParam      m_globalParam;
        /// <summary>
        /// Supplies CurrentPu and CurrentDeviceIdx, which are read again at each use rather than
        /// cached, so the lists follow the form's current selection.
        /// </summary>
        private FormCreateAction        m_parentForm;
        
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
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxPtzAction = new System.Windows.Forms.ComboBox();
            this.labelPtz = new System.Windows.Forms.Label();
            this.comboBoxPreset = new System.Windows.Forms.ComboBox();
            this.buttonGetPreset = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "云台操作: ";
            // 
            // comboBoxPtzAction
            // 
            this.comboBoxPtzAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPtzAction.FormattingEnabled = true;
            this.comboBoxPtzAction.Items.AddRange(new object[] {
            "放大",
            "缩小",
            "焦距调远",
            "焦距调近",
            "转到预置点",
            "启动巡航",
            "停止巡航"});
            this.comboBoxPtzAction.Location = new System.Drawing.Point(74, 5);
            this.comboBoxPtzAction.Name = "comboBoxPtzAction";
            this.comboBoxPtzAction.Size = new System.Drawing.Size(121, 20);
            this.comboBoxPtzAction.TabIndex = 1;
            this.comboBoxPtzAction.SelectedIndexChanged += new System.EventHandler(this.comboBoxPtzAction_SelectedIndexChanged);
            // 
            // labelPtz
            // 
            this.labelPtz.AutoSize = true;
            this.labelPtz.Location = new System.Drawing.Point(3, 34);
            this.labelPtz.Name = "labelPtz";
            this.labelPtz.Size = new System.Drawing.Size(41, 12);
            this.labelPtz.TabIndex = 2;
            this.labelPtz.Text = "label2";
            // 
            // comboBoxPreset
            // 
            this.comboBoxPreset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPreset.FormattingEnabled = true;
            this.comboBoxPreset.Location = new System.Drawing.Point(74, 31);
            this.comboBoxPreset.Name = "comboBoxPreset";
            this.comboBoxPreset.Size = new System.Drawing.Size(121, 20);
            this.comboBoxPreset.TabIndex = 3;
            // 
            // buttonGetPreset
            // 
            this.buttonGetPreset.Location = new System.Drawing.Point(219, 29);
            this.buttonGetPreset.Name = "buttonGetPreset";
            this.buttonGetPreset.Size = new System.Drawing.Size(110, 23);
            this.buttonGetPreset.TabIndex = 4;
            this.buttonGetPreset.Text = "获取预置点信息";
            this.buttonGetPreset.UseVisualStyleBackColor = true;
            this.buttonGetPreset.Click += new System.EventHandler(this.buttonGetPreset_Click);
            // 
            // UserControlActionPtz
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.buttonGetPreset);
            this.Controls.Add(this.comboBoxPreset);
            this.Controls.Add(this.labelPtz);
            this.Controls.Add(this.comboBoxPtzAction);
            this.Controls.Add(this.label1);
            this.Name = "UserControlActionPtz";
            this.Size = new System.Drawing.Size(437, 56);
            this.Load += new System.EventHandler(this.UserControlActionPtz_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary> 
        /// 创建新实例
        /// </summary>
        public UserControlActionPtz(ManagerGlobalParam global, FormCreateAction parent)
        {
            m_globalParam = global;
            m_parentForm = parent;

            InitializeComponent();

            // Setting the index fires SelectedIndexChanged, which hides the preset label and list
            // for the first entry. The parent form field is already assigned by this point.
            comboBoxPtzAction.SelectedIndex = 0;    //  默认选择“放大”
        }

        /// <summary>
        /// 云台操作代码
        /// </summary>
        public int PTZCommand
        {
            get
            {
                // The focus entries map in reverse: focus far gives FOCUS_DEC and focus near gives
                // FOCUS_INC. With no selection the index is -1, no case matches and -1 is
                // returned.
                switch( comboBoxPtzAction.SelectedIndex )
                {
                    case COMBO_IDX_FOCUS_FAR:       return BVSDKAdapter.GARNEMEX_PTZ.COMMAND.FOCUS_DEC;
                    case COMBO_IDX_FOCUS_NEAR:      return BVSDKAdapter.GARNEMEX_PTZ.COMMAND.FOCUS_INC;
                    case COMBO_IDX_BEGIN_CRUISE:    return BVSDKAdapter.GARNEMEX_PTZ.COMMAND.CRUISE_GO;
                    case COMBO_IDX_END_CRUISE:      return BVSDKAdapter.GARNEMEX_PTZ.COMMAND.CRUISE_STOP;
                    case COMBO_IDX_PRE_SET:         return BVSDKAdapter.GARNEMEX_PTZ.COMMAND.PRESET_GO;
                    case COMBO_IDX_ZOOM_IN:         return BVSDKAdapter.GARNEMEX_PTZ.COMMAND.ZOOM_INC;
                    case COMBO_IDX_ZOOM_OUT:        return BVSDKAdapter.GARNEMEX_PTZ.COMMAND.ZOOM_DEC;
                }

                return -1;
            }
            set
            {
                // The value is matched against the combo index constants, not against the SDK
                // command codes that the getter returns. The entry is selected by setting the
                // combo text to its localised label, and values outside 0 to 6 set the text to
                // null.
                switch (value)
                {
                    case COMBO_IDX_ZOOM_IN:
                        comboBoxPtzAction.Text = MultiLanguage.ConvertString("UserControlActionPtz","放大","放大");
                        break;
                    case COMBO_IDX_ZOOM_OUT:
                        comboBoxPtzAction.Text = MultiLanguage.ConvertString("UserControlActionPtz", "缩小", "缩小");
                        break;
                    case COMBO_IDX_FOCUS_FAR:
                        comboBoxPtzAction.Text = MultiLanguage.ConvertString("UserControlActionPtz", "焦距调远", "焦距调远");
                        break;
                    case COMBO_IDX_FOCUS_NEAR:
                        comboBoxPtzAction.Text = MultiLanguage.ConvertString("UserControlActionPtz", "焦距调近", "焦距调近");
                        break;
                    case COMBO_IDX_PRE_SET:
                        comboBoxPtzAction.Text = MultiLanguage.ConvertString("UserControlActionPtz", "转到预置点", "转到预置点");
                        break;
                    case COMBO_IDX_BEGIN_CRUISE:
                        comboBoxPtzAction.Text = MultiLanguage.ConvertString("UserControlActionPtz", "启动巡航", "启动巡航");
                        break;
                    case COMBO_IDX_END_CRUISE:
                        comboBoxPtzAction.Text = MultiLanguage.ConvertString("UserControlActionPtz", "停止巡航", "停止巡航");
                        break;
                    default:
                        comboBoxPtzAction.Text = null;
                        break;
                }
            }
        }

        /// <summary>
        /// 预置点号
        /// </summary>
        public int PresetNumber
        {
            get
            {
                // End cruise never shows a list, because SelectedIndexChanged clears the items and
                // hides them. For end cruise this getter therefore also returns the list's index
                // of -1.
                if (comboBoxPtzAction.SelectedIndex != COMBO_IDX_END_CRUISE &&
                    comboBoxPtzAction.SelectedIndex != COMBO_IDX_BEGIN_CRUISE &&
                    comboBoxPtzAction.SelectedIndex != COMBO_IDX_PRE_SET)
                {
                    return -1;
                }

                // This is a position in the list of the selected PTZ entry of the device, so the
                // first preset of that entry is 0.
                return comboBoxPreset.SelectedIndex;
            }
        }

        
        private void comboBoxPtzAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first means a stale preset or cruise selection never survives a change of
            // operation. The list stays empty for every other operation.
            comboBoxPreset.Items.Clear();
            
            if (comboBoxPtzAction.SelectedIndex == COMBO_IDX_PRE_SET)
            {
                labelPtz.Visible = comboBoxPreset.Visible = true;
                labelPtz.Text = MultiLanguage.ConvertString2("UserControlActionPtz", "预置点") + ": ";
                buttonGetPreset.Text = MultiLanguage.ConvertString2("UserControlActionPtz", "获取预置点信息");
                // With no current device, the label and list are shown but left empty, and the
                // return skips selecting a first entry.
                SelraRix.CuSession.Pu pu = m_parentForm.CurrentPu;
                if (pu == null)
                {
                    return;
                }

                foreach (PuPtz ptz in pu.ptzInfo.deviceInfo)
                {
                    // A device index of -1 lets every PTZ entry through, so names from several
                    // entries are joined together. For example, entries with 3 and 2 presets give
                    // 5 items, and index 3 is then the first preset of the second entry.
                    if (m_parentForm.CurrentDeviceIdx != -1 && ptz.ptzIndex != m_parentForm.CurrentDeviceIdx) continue;
                    foreach (PuPresetPoint preset in ptz.presetArray)
                    {
                        comboBoxPreset.Items.Add(preset.name);
                    }
                }
            }
            else if (comboBoxPtzAction.SelectedIndex == COMBO_IDX_BEGIN_CRUISE)
            {
                labelPtz.Visible = comboBoxPreset.Visible = true;
                labelPtz.Text = MultiLanguage.ConvertString2("UserControlActionPtz", "巡航路线") + ": ";
                buttonGetPreset.Text = MultiLanguage.ConvertString2("UserControlActionPtz", "获取循环路线信息");
                SelraRix.CuSession.Pu pu = m_parentForm.CurrentPu;
                if (pu == null)
                {
                    return;
                }

                foreach (PuPtz ptz in pu.ptzInfo.deviceInfo)
                {
                    // Same device filter as the preset branch, applied to cruise lines.
                    if (m_parentForm.CurrentDeviceIdx != -1 && ptz.ptzIndex != m_parentForm.CurrentDeviceIdx) continue;
                    foreach (PuCruiseLine line in ptz.cruiseLineArray)
                    {
                        comboBoxPreset.Items.Add(line.name);
                    }
                }
            }
            else
            {
                // Other operations need no second choice. The fetch button stays visible because
                // this control never changes its visibility.
                labelPtz.Visible = comboBoxPreset.Visible = false;
            }

            // Pre-selecting the first entry keeps PresetNumber at 0 rather than -1 whenever names
            // are available.
            if (comboBoxPreset.Items.Count > 0)
            {
                comboBoxPreset.SelectedIndex = 0;
            }
        }

        private void buttonGetPreset_Click(object sender, EventArgs e)
        {
            // Both checks show the same message, because the query needs a device and a concrete
            // PTZ index; -1 does not name a single entry.
            SelraRix.CuSession.Pu pu = m_parentForm.CurrentPu;
            if (pu == null)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择一个云台设备"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }
            int ptzIndex = m_parentForm.CurrentDeviceIdx;
            if (ptzIndex == -1)
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "请选择一个云台设备"), MessageBoxIcon.Error, MessageBoxButtons.OK);
                return;
            }

            // 查找该Ptz是否已存在
            PuPtz ptz = null;
            // The loop does not stop at a match, so if several entries share the index, the last
            // one is used.
            foreach (PuPtz t in pu.ptzInfo.deviceInfo)
            {
                if (t.ptzIndex == ptzIndex)
                {
                    ptz = t;
                }
            }
            // 不存在则添加
            if (ptz == null)
            {
                // A missing entry is created and stored on the device before the query, so the
                // device's list grows by one entry for this index.
                ptz = new PuPtz(pu, ptzIndex);
                pu.ptzInfo.deviceInfo.Add(ptz);
            }

            // Sends the session from the entry's parent chain, the device id as UTF-8 bytes and
            // the PTZ index. Nothing is read back here, because the preset list only changes
            // through SelectedIndexChanged or onGetPuPtz. On failure only an error box is shown.
            int returnVal = BVSDKAdapter.ManagedLayer_CuGetPuPtzAttr(m_globalParam.garnemexSdkHandle, 
                                                                     ptz.parent.parent.session, 
                                                                     Encoding.UTF8.GetBytes(ptz.parent.id), 
                                                                     ptz.ptzIndex);
            if (!BVSDKAdapter.SUCCEEDED(returnVal))
            {
                CuToInterface.showWinMsgBox(MultiLanguage.ConvertString2("SHOW_BOX_MSG", "获取云台预置信息失败"), MessageBoxIcon.Error, MessageBoxButtons.OK);
            }

            return;
        }

        /// <summary>
        /// This touches controls, so it must run on the UI thread. It replaces the current
        /// entries. Actions other than preset and begin cruise leave the list
        /// unchanged.
        /// </summary>
        public void onGetPuPtz(PuPtz ptz)
        {
            // The passed entry is listed as given, and its ptzIndex is not compared with the
            // parent form's current device index.
            if (comboBoxPtzAction.SelectedIndex == COMBO_IDX_PRE_SET)
            {
                comboBoxPreset.Items.Clear();
                foreach (PuPresetPoint preset in ptz.presetArray)
                {
                    comboBoxPreset.Items.Add(preset.name);
                }
            }
            else if (comboBoxPtzAction.SelectedIndex == COMBO_IDX_BEGIN_CRUISE)
            {
                comboBoxPreset.Items.Clear();
                foreach (PuCruiseLine line in ptz.cruiseLineArray)
                {
                    comboBoxPreset.Items.Add(line.name);
                }
            }

            // When the list has been refilled, the selection returns to the first entry and the
            // user's earlier choice is lost.
            if (comboBoxPreset.Items.Count > 0)
            {
                comboBoxPreset.SelectedIndex = 0;
            }
        }

        private void UserControlActionPtz_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
        }

        /// <summary>
        /// 界面的文字内容、字体修改
        /// </summary>
        public virtual void ChangeLanguage()
        {
            MultiLanguage.ReadConvertString(this);

            // Clearing drops the selection to -1, so the assignment below is a real change that
            // fires SelectedIndexChanged. Each language change therefore resets the operation to
            // zoom in and hides the preset controls.
            comboBoxPtzAction.Items.Clear();
            comboBoxPtzAction.Items.AddRange(new object[] {
                                                MultiLanguage.ConvertString2("UserControlActionPtz", "放大"),
                                                MultiLanguage.ConvertString2("UserControlActionPtz", "缩小"),
                                                MultiLanguage.ConvertString2("UserControlActionPtz", "焦距调远"),
                                                MultiLanguage.ConvertString2("UserControlActionPtz", "焦距调近"),
                                                MultiLanguage.ConvertString2("UserControlActionPtz", "转到预置点"),
                                                MultiLanguage.ConvertString2("UserControlActionPtz", "启动巡航"),
                                                MultiLanguage.ConvertString2("UserControlActionPtz", "停止巡航")});
            comboBoxPtzAction.SelectedIndex = 0;    //  默认选择“放大”

            MultiLanguage.ChangeFont(this);
        }
    }
}
