/*
 * Builds and drives a vertical column of OutlookBar buttons inside a SizeablePanel: one button for
 * each built-in working area, plus one hidden button for each plugin menu item.
 * initialSettingButtons must run first to create m_SettingButtons; after that, initialButtonFocus
 * or SetButtonsEnable add the enabled buttons to the container and pick the first focused one. A
 * click handler calls procButtonClick, which re-docks the buttons and swaps the user control shown
 * between them. It then asks the main form to switch its working area to the same index and
 * highlights the button through changeButtonColor. m_currentButtonIdx is the state these methods
 * share, and the enabled list can be written back to the configuration.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using SelraRix;

using spPlugInterrelate;

namespace EvneTra
{
    public class LeftSettingPanel
    {
        /// <summary>
        /// The values match the int index constants, so an array index cast to this enum can be
        /// checked against enableButtonsArray; a plugin index PLUG_RAILING + i casts to a value
        /// past the named members.
        /// </summary>
        public enum ButtonFunctonsEnum
        {
            VIDEO_PREVIEW = 0,
            RECORD_CHECK,
            RECORD_PLAY,
            MAP_REVIEW,
            CONFERENCE_CONTROL,
            PIC_COMPARE,
            RECORD_PLAY_REMOTE,
            PLUG_RAILING,
            BTN_MONITOR = (int)SelraRix.CuDialog.DIALOG_TYPE.DIALOG_TYPE_VIDEOPUMONITOR,
        }

        /// <summary>
        /// Pixel height given to every button; the width is the container width minus
        /// SIZE_BAR_WIDTH.
        /// </summary>
        private const int SETTING_BUTTON_HEIGHT = 25;
        private const int SPACE_BETWEEN_BUTTONS = 1;
        private const int SIZE_BAR_WIDTH = 5;

        //The total count
        private int TOTAL_SETTING_BUTTON_COUNT_VARIATE = 7;
        /// <summary>
        /// These constants are positions in m_SettingButtons; plugin buttons take the positions
        /// from PLUG_RAILING upward.
        /// </summary>
        public const int VIDEO_PREVIEW = 0;
        public const int RECORD_CHECK = 1;
        public const int RECORD_PLAY = 2;
        public const int MAP_REVIEW = 3;
        public const int CONFERENCE_CONTROL = 4;
        public const int PIC_COMPARE = 5;
        public const int RECORD_PLAY_REMOTE = 6;
        public const int PLUG_RAILING = 7;
        /// <summary>
        /// Number of built-in positions, 0 to 6. The array length is this plus the plugin count:
        /// with 3 plugins it is 10, and the plugin buttons sit at 7, 8 and 9.
        /// </summary>
        private const int TOTAL_SETTING_BUTTON_COUNT = 7;
        /// <summary>
        /// Stays null until initialSettingButtons runs, so every method that indexes it needs that
        /// call first.
        /// </summary>
        private OutlookBar[] m_SettingButtons;

        public int CurrentButtonIdx
        {
            get { return m_currentButtonIdx; }
        }
        /// <summary>
        /// Replaced by reference in SetButtonsEnable and initialButtonFocus, so the caller's list
        /// becomes this state.
        /// </summary>
        System.Collections.Generic.List<ButtonFunctonsEnum> enableButtonsArray = new List<ButtonFunctonsEnum>();

        /// <summary>
        /// Starts at 0 (VIDEO_PREVIEW), so procButtonClick(VIDEO_PREVIEW) returns at once until
        /// another button has been chosen.
        /// </summary>
        private int m_currentButtonIdx;
        private SizeablePanel m_SizeablePanelContainer;

        //Parameter context
        private MonitorGlobalParam m_globalParam;

        private bool m_firstMapClick;

        /// <summary>
        /// Sized for the built-in buttons only and filled by changeButtonsText.
        /// </summary>
        private string[] buttonsTexts = new string[TOTAL_SETTING_BUTTON_COUNT];

        //Constructor
        public LeftSettingPanel(MonitorGlobalParam globalParam, SizeablePanel container)
        {
            this.m_globalParam = globalParam;
            this.m_SizeablePanelContainer = container;

            this.m_firstMapClick = true;
            // Resets the count to the built-in buttons; initialSettingButtons grows it when
            // plugins are given.
            this.TOTAL_SETTING_BUTTON_COUNT_VARIATE = TOTAL_SETTING_BUTTON_COUNT;
        }

        /// <summary>
        /// Add user controls according to the button index.
        /// </summary>
        /// <param name="index"></param>
        private void addUserControl(int index)
        {
            //Add control
            m_SizeablePanelContainer.Controls.Add(m_SettingButtons[index].userControl);
            // Fill is set after the add and the control is brought to the front. WinForms docks
            // the front-most control last, so the control takes only the space left between the
            // top- and bottom-docked buttons.
            m_SettingButtons[index].userControl.Dock = DockStyle.Fill;
            m_SettingButtons[index].userControl.BringToFront();

            //Show the scroll bar if needed
            m_SizeablePanelContainer.showScrollIfNeeded();
        }

        /// <summary>
        /// Adds the enabled buttons to the container in a fixed order. It checks the built-in
        /// positions other than PIC_COMPARE, then the plugin positions.
        /// </summary>
        private void loadSettingButtons()
        {
            int index = VIDEO_PREVIEW;
            if ( enableButtonsArray.Contains((ButtonFunctonsEnum)index) )
            {
                m_SizeablePanelContainer.Controls.Add(m_SettingButtons[index]);
            }
            index = RECORD_CHECK;
            if ( enableButtonsArray.Contains((ButtonFunctonsEnum)index) )
            {
                m_SizeablePanelContainer.Controls.Add(m_SettingButtons[index]);
            }
            
            index = RECORD_PLAY;
            if ( enableButtonsArray.Contains((ButtonFunctonsEnum)index) )
            {
                m_SizeablePanelContainer.Controls.Add(m_SettingButtons[index]);
            }
            index = MAP_REVIEW;
            if ( enableButtonsArray.Contains((ButtonFunctonsEnum)index) )
            {
                m_SizeablePanelContainer.Controls.Add(m_SettingButtons[index]);
            }

            index = CONFERENCE_CONTROL;
            if ( enableButtonsArray.Contains((ButtonFunctonsEnum)index) )
            {
                m_SizeablePanelContainer.Controls.Add(m_SettingButtons[index]);
            }

            index = RECORD_PLAY_REMOTE;
            if ( enableButtonsArray.Contains((ButtonFunctonsEnum)index) )
            {
                m_SizeablePanelContainer.Controls.Add(m_SettingButtons[index]);
            }            

            // Plugin buttons are only considered when the main form is known, and their count
            // comes from its PlugCount rather than from the array length.
            if ( m_globalParam != null
                && m_globalParam.MonitorMainForm != null )
            {
                for ( int i = 0; i < m_globalParam.MonitorMainForm.PlugCount; i++ )
                {
                    index = PLUG_RAILING + i;
                    if ( enableButtonsArray.Contains((ButtonFunctonsEnum)index) )
                    {
                        m_SizeablePanelContainer.Controls.Add(m_SettingButtons[index]);
                    }
                }
            }

            // Docks every created button to the bottom, walking from the last index down; null
            // slots are skipped.
            for (index = TOTAL_SETTING_BUTTON_COUNT_VARIATE - 1; 0 <= index; index--)
            {
                if(m_SettingButtons[index] != null)
                    m_SettingButtons[index].Dock = DockStyle.Bottom;
            }
        }

        /// <summary>
        /// Initialize the buttons 
        /// </summary>
        public void initialSettingButtons(ArrayList plugList)
        {
            // With a null plugList the array holds only the built-in positions.
            if (plugList != null)
            {
                TOTAL_SETTING_BUTTON_COUNT_VARIATE = TOTAL_SETTING_BUTTON_COUNT + plugList.Count;
            }

            m_SettingButtons = new OutlookBar[TOTAL_SETTING_BUTTON_COUNT_VARIATE];
            int index = VIDEO_PREVIEW;
            // The same width is used for every button, so a later resize of the container does not
            // reach them through this code.
            int width = m_SizeablePanelContainer.Width - SIZE_BAR_WIDTH;
            
            m_SettingButtons[index] = new OutlookBar();
            m_SettingButtons[index].Name = "VideoPreview";
            m_SettingButtons[index].Size = new Size(width, SETTING_BUTTON_HEIGHT);
            m_SettingButtons[index].TabIndex = index;
            m_SettingButtons[index].Text = "视频预览";
            m_SettingButtons[index].UseVisualStyleBackColor = true;
            m_SettingButtons[index].index = index;
            //Set the control                                                                        
            m_SettingButtons[index].userControl = new VideoReviewControl(m_globalParam);
            //Set the button click event
            m_SettingButtons[index].Click += buttonVideoPreview_Click;
            // The handler is also kept in Tag so timer_Tick can replay the click later without a
            // real mouse event.
            m_SettingButtons[index].Tag = new EventHandler(buttonVideoPreview_Click);

            index = RECORD_CHECK;
            m_SettingButtons[index] = new OutlookBar();
            m_SettingButtons[index].Name = "RecordCheck";
            m_SettingButtons[index].Size = new Size(width, SETTING_BUTTON_HEIGHT);
            m_SettingButtons[index].TabIndex = index;
            m_SettingButtons[index].Text = "文件检索";
            m_SettingButtons[index].UseVisualStyleBackColor = true;
            m_SettingButtons[index].index = index;
            //Set the control
            m_SettingButtons[index].userControl = new RecordCheckControl(m_globalParam);
            //Set the button click event
            m_SettingButtons[index].Click += buttonRecordCheck_Click;
            m_SettingButtons[index].Tag = new EventHandler(buttonRecordCheck_Click);

            index = RECORD_PLAY;
            m_SettingButtons[index] = new OutlookBar();
            m_SettingButtons[index].Name = "RecordPlay";
            m_SettingButtons[index].Size = new Size(width, SETTING_BUTTON_HEIGHT);
            m_SettingButtons[index].TabIndex = index;
            m_SettingButtons[index].Text = "轨迹回放";
            m_SettingButtons[index].UseVisualStyleBackColor = true;
            m_SettingButtons[index].index = index;
            //Set the control
            m_SettingButtons[index].userControl = new RecordPlayLeftPanel(m_globalParam);
            //Set the button click event
            m_SettingButtons[index].Click += buttonRecordPlay_Click;
            m_SettingButtons[index].Tag = new EventHandler(buttonRecordPlay_Click);

            index = RECORD_PLAY_REMOTE;
            m_SettingButtons[index] = new OutlookBar();
            m_SettingButtons[index].Name = "RecordPlayRemote";
            m_SettingButtons[index].Size = new Size(width, SETTING_BUTTON_HEIGHT);
            m_SettingButtons[index].TabIndex = index;
            m_SettingButtons[index].Text = "远程回放";
            m_SettingButtons[index].UseVisualStyleBackColor = true;
            m_SettingButtons[index].index = index;
            //Set the control
            m_SettingButtons[index].userControl = new UCRecordPlayRemoteLeftPanel();
            //Set the button click event
            m_SettingButtons[index].Click += buttonRecordPlayRemote_Click;
            m_SettingButtons[index].Tag = new EventHandler(buttonRecordPlayRemote_Click);
            
            index = MAP_REVIEW;
            m_SettingButtons[index] = new OutlookBar();
            m_SettingButtons[index].Name = "MapReview";
            m_SettingButtons[index].Size = new Size(width, SETTING_BUTTON_HEIGHT);
            m_SettingButtons[index].TabIndex = index;
            m_SettingButtons[index].Text = "电子地图";
            m_SettingButtons[index].UseVisualStyleBackColor = true;
            m_SettingButtons[index].index = index;
            //Set the control
            m_SettingButtons[index].userControl = new MapReview(m_globalParam);
            //Set the button click event
            m_SettingButtons[index].Click += buttonMapReview_Click;
            m_SettingButtons[index].Tag = new EventHandler(buttonMapReview_Click);
            m_SettingButtons[index].Enabled = true;


            index = PIC_COMPARE;
            m_SettingButtons[index] = new OutlookBar();
            m_SettingButtons[index].Name = "PicCompare";
            m_SettingButtons[index].Size = new Size(width, SETTING_BUTTON_HEIGHT);
            m_SettingButtons[index].TabIndex = index;
            m_SettingButtons[index].Text = "人脸比对";
            m_SettingButtons[index].UseVisualStyleBackColor = true;
            m_SettingButtons[index].index = index;
            //Set the control
            m_SettingButtons[index].userControl = new PicCompareLeft(m_globalParam);
            //Set the button click event
            m_SettingButtons[index].Click += buttonPicCompare_Click;
            m_SettingButtons[index].Tag = new EventHandler(buttonPicCompare_Click);
            m_SettingButtons[index].Enabled = true;

            index = CONFERENCE_CONTROL;
            m_SettingButtons[index] = new OutlookBar();
            m_SettingButtons[index].Name = "Conference";
            m_SettingButtons[index].Size = new Size(width, SETTING_BUTTON_HEIGHT);
            m_SettingButtons[index].TabIndex = index;
            m_SettingButtons[index].Text = "多人会议";
            m_SettingButtons[index].UseVisualStyleBackColor = true;
            m_SettingButtons[index].index = index;

            //Set the control
            m_SettingButtons[index].userControl = new ConferenceLeft(m_globalParam);
            //Set the button click event
            m_SettingButtons[index].Click += buttonConference_Click;
            m_SettingButtons[index].Tag = new EventHandler(buttonConference_Click);
            m_SettingButtons[index].Enabled = true;

            if (plugList != null)
            {
                for (int i = 0; i < plugList.Count; i++)
                {
                    // Each plugin menu item becomes a button at PLUG_RAILING + i. Its Name comes
                    // from the menu item's Tag, which GetPlugIndex later matches against a plug
                    // ID.
                    GARNEMEXMenuItem menu = plugList[i] as GARNEMEXMenuItem;
                    index = PLUG_RAILING + i;
                    m_SettingButtons[index] = new OutlookBar();
                    m_SettingButtons[index].Name = menu.Tag;
                    m_SettingButtons[index].Size = new Size(width, SETTING_BUTTON_HEIGHT);
                    m_SettingButtons[index].TabIndex = index;
                    m_SettingButtons[index].Text = menu.Text;
                    m_SettingButtons[index].UseVisualStyleBackColor = true;
                    m_SettingButtons[index].index = index;
                    // There is no control and the button is hidden until SetPlugRailing supplies
                    // plug.CtrlControl and the visibility.
                    m_SettingButtons[index].userControl = null;
                    m_SettingButtons[index].Click += buttonPlug_Click;
                    m_SettingButtons[index].Tag = new EventHandler(buttonPlug_Click);
                    m_SettingButtons[index].Enabled = true;
                    m_SettingButtons[index].Visible = false;
                }
            }
        }

        /// <summary>
        /// set the button map view enable or disable
        /// </summary>
        /// <param name="enabled"></param>
        public void enableMapButton(bool enabled)
        {
            // Needs initialSettingButtons to have created the array.
            m_SettingButtons[MAP_REVIEW].Enabled = enabled;
        }

        /// <summary>
        /// Get the setting controller
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public UserControl getLeftSettingPanel(int index)
        {
            // For a plugin position this is null until SetPlugRailing assigns the plug's control.
            return m_SettingButtons[index].userControl;
                
        }
        
        /// <summary>
        /// Linear search from PLUG_RAILING for the first plugin button whose Text equals buttonText
        /// exactly; returns null when none does. With two plugins sharing a text, the lower index
        /// wins.
        /// </summary>
        private OutlookBar FindPlugBtn(string buttonText)
        {
            OutlookBar buttonResult = null;
            for (int i = PLUG_RAILING; i < m_SettingButtons.Length; i++)
            {
                if (m_SettingButtons[i].index >= PLUG_RAILING
                    && m_SettingButtons[i].Text.Equals(buttonText))
                {
                    buttonResult = m_SettingButtons[i];
                    break;
                }
            }
            return buttonResult;
        }

        /// <summary>
        /// change whose color while passing button text
        /// </summary>
        /// <param name="buttonText"></param>
        public void changeButtonColor(string buttonText)
        {
            // Each built-in button is compared on its own with an exact, case-sensitive match: a
            // matching one turns CornflowerBlue and the others go white.
            if (buttonText.Equals(m_SettingButtons[VIDEO_PREVIEW].Text))
            {
                m_SettingButtons[VIDEO_PREVIEW].BackColor = Color.CornflowerBlue;
            }
            else
            {
                m_SettingButtons[VIDEO_PREVIEW].BackColor = Color.White;
            }

            if (buttonText.Equals(m_SettingButtons[RECORD_CHECK].Text))
            {
                m_SettingButtons[RECORD_CHECK].BackColor = Color.CornflowerBlue;
            }
            else
            {
                m_SettingButtons[RECORD_CHECK].BackColor = Color.White;
            }

            if (buttonText.Equals(m_SettingButtons[RECORD_PLAY].Text))
            {
                m_SettingButtons[RECORD_PLAY].BackColor = Color.CornflowerBlue;
            }
            else
            {
                m_SettingButtons[RECORD_PLAY].BackColor = Color.White;
            }

            if (buttonText.Equals(m_SettingButtons[RECORD_PLAY_REMOTE].Text))
            {
                m_SettingButtons[RECORD_PLAY_REMOTE].BackColor = Color.CornflowerBlue;
            }
            else
            {
                m_SettingButtons[RECORD_PLAY_REMOTE].BackColor = Color.White;
            }

            if (buttonText.Equals(m_SettingButtons[MAP_REVIEW].Text))
            {
                m_SettingButtons[MAP_REVIEW].BackColor = Color.CornflowerBlue;
            }
            else
            {
                m_SettingButtons[MAP_REVIEW].BackColor = Color.White;
            }

            if (buttonText.Equals(m_SettingButtons[PIC_COMPARE].Text))
            {
                m_SettingButtons[PIC_COMPARE].BackColor = Color.CornflowerBlue;
            }
            else
            {
                m_SettingButtons[PIC_COMPARE].BackColor = Color.White;
            }

            if (buttonText.Equals(m_SettingButtons[CONFERENCE_CONTROL].Text))
            {
                m_SettingButtons[CONFERENCE_CONTROL].BackColor = Color.CornflowerBlue;
            }
            else
            {
                m_SettingButtons[CONFERENCE_CONTROL].BackColor = Color.White;
            }

            //插件
            OutlookBar btAccord = FindPlugBtn(buttonText);
            // Only the plugin button FindPlugBtn returned is highlighted; when it is null, every
            // plugin button is set to white.
            for (int i = PLUG_RAILING; i < m_SettingButtons.Length; i++)
            {
                if ( btAccord != null
                    && btAccord == m_SettingButtons[i] )
                {
                    m_SettingButtons[i].BackColor = Color.CornflowerBlue;
                }
                else
                {
                    m_SettingButtons[i].BackColor = Color.White;
                }
            }
        }

        //Video preview
        private void buttonVideoPreview_Click(object sender, System.EventArgs e)
        {
            // Order per click: swap the panel, have the main form switch its working area to the
            // same index, then recolour.
            procButtonClick(VIDEO_PREVIEW);
            m_globalParam.MonitorMainForm.workingAreaChange(VIDEO_PREVIEW);
            changeButtonColor(m_SettingButtons[VIDEO_PREVIEW].Text);
        }

        /// <summary>
        /// Same switch as the click handler but without recolouring the buttons.
        /// </summary>
        public void showVideoPreview()
        {
            procButtonClick(VIDEO_PREVIEW);
            m_globalParam.MonitorMainForm.workingAreaChange(VIDEO_PREVIEW);
        }

        //File catalog search
        private void buttonRecordCheck_Click(object sender, System.EventArgs e)
        {
            procButtonClick(RECORD_CHECK);
            m_globalParam.MonitorMainForm.workingAreaChange(RECORD_CHECK);
            changeButtonColor(m_SettingButtons[RECORD_CHECK].Text);
        }

        public void buttonRecordPlay_Click(object sender, System.EventArgs e)
        {
            procButtonClick(RECORD_PLAY);
            // The shared record-play panel in m_globalParam is refreshed before the working area
            // changes.
            this.m_globalParam.recordPlayLeftPanel.page_Refresh();
            m_globalParam.MonitorMainForm.workingAreaChange(RECORD_PLAY);
            changeButtonColor(m_SettingButtons[RECORD_PLAY].Text);
        }

        public void buttonRecordPlayRemote_Click(object sender, System.EventArgs e)
        {
            procButtonClick(RECORD_PLAY_REMOTE);
            m_globalParam.MonitorMainForm.workingAreaChange(RECORD_PLAY_REMOTE);
            changeButtonColor(m_SettingButtons[RECORD_PLAY_REMOTE].Text);
        }

        /// <summary>
        /// Map preview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonMapReview_Click(object sender, System.EventArgs e)
        {
            showMapReview();
            changeButtonColor(m_SettingButtons[MAP_REVIEW].Text);
        }

        //Picture compare
        private void buttonPicCompare_Click(object sender, System.EventArgs e)
        {
            procButtonClick(PIC_COMPARE);
            m_globalParam.MonitorMainForm.workingAreaChange(PIC_COMPARE);
            changeButtonColor(m_SettingButtons[PIC_COMPARE].Text);
        }

        public void changeToConference()
        {
            // Returns when the conference panel is already current, so the working area and
            // colours are not refreshed again.
            if (m_currentButtonIdx == CONFERENCE_CONTROL)
            {
                return;
            }
            buttonConference_Click(null, null);
        }

        //Play Control
        public void buttonConference_Click(object sender, System.EventArgs e)
        {
            procButtonClick(CONFERENCE_CONTROL);
            m_globalParam.MonitorMainForm.workingAreaChange(CONFERENCE_CONTROL);
            changeButtonColor(m_SettingButtons[CONFERENCE_CONTROL].Text);
        }

        /// <summary>
        /// 当前正在操作的插件
        /// </summary>
        public PlugInterface CurrentOperationPlug { get; set; }
        /// <summary>
        /// Until SetPlugRailing stores a PlugInterface in Tag, Tag holds the click EventHandler,
        /// the cast yields null and an error message box is shown instead of switching.
        /// </summary>
        private  void buttonPlug_Click(object sender, EventArgs e)
        {
            OutlookBar btButton = (sender as OutlookBar);
            PlugInterface plug = btButton.Tag as PlugInterface;
            if ( plug == null )
            {
                SelraRix.Event.EventRecord eventRecord = new SelraRix.Event.EventRecord("请在菜单栏中选择插件");
                eventRecord.comment = "未发现可操作的插件";
                m_globalParam.cuToInterface.showMessageBox(eventRecord, SelraRix.CuToInterface.SHOW_MSG_TYPE.SHOW_MSG_ERROR);
            }
            else
            {
                // The plug is recorded before the panel and working area switch to this button's
                // index.
                CurrentOperationPlug = plug;
                procButtonClick(btButton.index);
                m_globalParam.MonitorMainForm.workingAreaChange(btButton.index);
                changeButtonColor(btButton.Text);
            }
        }

        public void showMapReview()
        {
            procButtonClick(MAP_REVIEW);
            m_globalParam.MonitorMainForm.workingAreaChange(MAP_REVIEW);
        }

        //Process the button click event.
        private void procButtonClick(int index)
        {
            //Returns while clicked twice times on the same button
            if (index == this.m_currentButtonIdx)
            {
                // A repeated click on the current button leaves the layout and control as they
                // are.
                return;
            }

            //Remove last click button control
            if (m_currentButtonIdx > VIDEO_PREVIEW
                && m_currentButtonIdx < m_SettingButtons.Length - 1)
            {
                // The previous control is removed only when the previous index is above
                // VIDEO_PREVIEW and below the last array position. With 10 buttons that range is 1
                // to 8, so index -1, the video preview control and the last button's control are
                // not removed here.
                m_SizeablePanelContainer.Controls.Remove(m_SettingButtons[m_currentButtonIdx].userControl);
            }

            //Set the buttons before the clicked one at top
            for (int i = VIDEO_PREVIEW; i < index; i++)
            {
                // Each BringToFront moves the button to the front, so lower indexes end behind
                // higher ones. Because WinForms docks from back to front, button 0 ends at the
                // very top with the others below it in order.
                m_SettingButtons[i].Dock = DockStyle.Top;
                m_SettingButtons[i].BringToFront();
            }
            // Walking down from the last index, the clicked button is brought to front last and so
            // sits uppermost in the bottom group. For example, clicking 3 of 7 puts buttons 0 to 2
            // on top and 3 to 6 at the bottom, with 3 nearest the filled control.
            for (int i = TOTAL_SETTING_BUTTON_COUNT_VARIATE - 1; i >= index; i--)
            {
                m_SettingButtons[i].Dock = DockStyle.Bottom;
                m_SettingButtons[i].BringToFront();
            }

            //Save the current index
            m_currentButtonIdx = index;

            //Add clicked index control
            addUserControl(m_currentButtonIdx);
        }

        /// <summary>
        /// get the plug index by plug id
        /// </summary>
        /// <param name="plugId"></param>
        /// <returns></returns>
        private int GetPlugIndex(string plugId)
        {
            // Matches the plug ID against a button Name, which initialSettingButtons set from the
            // menu item's Tag. The button's own index field is returned, or -1 when no plugin
            // button matches.
            int index = -1;
            for(int i = PLUG_RAILING; i < m_SettingButtons.Length; i++)
            {
                if (m_SettingButtons[i].index >= PLUG_RAILING
                    && m_SettingButtons[i].Name.Equals(plugId))
                {
                    index = m_SettingButtons[i].index;
                    break;
                }
            }

            return index;
        }
        /// <summary>
        /// show or hide plug buttons by plug
        /// </summary>
        /// <param name="plug">plug instance</param>
        /// <param name="isVisible">visible or invisible</param>
        public void SetPlugRailing(PlugInterface plug, string buttonText, bool isVisible)
        {
            // A plug without Info or with an unknown ID is ignored silently.
            if ( plug == null
                || plug.Info == null )
            {
                return;
            }
            int index = this.GetPlugIndex(plug.Info.ID);
            if (-1 == index)
            {
                return;
            }
            m_SettingButtons[index].Visible = isVisible;
            // From here on, Tag holds the plug, so buttonPlug_Click finds it and timer_Tick routes
            // this button to buttonPlug_Click.
            m_SettingButtons[index].Tag = plug;
            m_SettingButtons[index].Text = buttonText;
            m_SettingButtons[index].userControl = plug.CtrlControl;
            // When this plugin button is current, the click is replayed, or video preview is shown
            // if the button was hidden. Because the index is unchanged, procButtonClick returns
            // early and only the working area and colours are refreshed.
            if (CurrentButtonIdx == index)
            {
                if (m_SettingButtons[index].Visible)
                {
                    buttonPlug_Click(m_SettingButtons[index], null);
                }
                else
                {
                    buttonVideoPreview_Click(null, null);
                }
            }
        }

        private void writeLeftButtonsConfig()
        {
            // Keeps the list's order in the stored int array; initialEabledButtons later clicks
            // the first entry.
            int[] leftButtons = new int[enableButtonsArray.Count];
            for(int i = 0; i < enableButtonsArray.Count; i ++)
            {
                leftButtons[i] = (int)enableButtonsArray[i];
            }
            m_globalParam.config.LeftButtons = leftButtons;
            m_globalParam.config.writeConfigFile();
        }

        public void SetButtonsEnable(List<ButtonFunctonsEnum> array, bool isWriteConfig = true)
        {
            // Rebuilds the panel from the new list and only persists it when isWriteConfig is
            // true.
            enableButtonsArray = array;
            initialEabledButtons();
            if ( isWriteConfig )
            {
                writeLeftButtonsConfig();
            }
        }

        public void initialButtonFocus(List<ButtonFunctonsEnum> array)
        {
            // Adds the enabled buttons, then restores the focused button saved in the
            // configuration.
            enableButtonsArray = array;
            loadSettingButtons();
            // Focus 0 is attached directly rather than clicked, because m_currentButtonIdx already
            // being 0 would make procButtonClick return.
            if(m_globalParam.config.ButtonsFocus == 0)
            {
                m_currentButtonIdx = m_globalParam.config.ButtonsFocus;
                addUserControl(m_currentButtonIdx);
                changeButtonColor(m_SettingButtons[m_currentButtonIdx].Text);
            }
            else
            {
                // Any other saved focus is clicked one second later by a one-shot Windows Forms
                // timer that carries the button in its Tag; the saved value must be a valid array
                // index.
                OutlookBar bar = m_SettingButtons[m_globalParam.config.ButtonsFocus];
                Timer t = new Timer();
                t.Interval = 1000;
                t.Tick += timer_Tick; 
                t.Tag = bar;        
                t.Start();
            }            
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            Timer t = sender as Timer;
            if (t != null)
            {
                // Stopping first makes the tick act only once.
                t.Stop();
                OutlookBar bar = t.Tag as OutlookBar;
                if(bar!=null)
                {
                    // Tag holds the click EventHandler until SetPlugRailing replaces it with a
                    // PlugInterface. In that case the plug click handler is used.
                    EventHandler h = bar.Tag as EventHandler;
                    if (h == null && bar.Tag is PlugInterface)
                        h = buttonPlug_Click;
                    if(h!= null)
                    {
                        // For a plugin button whose Tag is still an EventHandler, this reaches
                        // buttonPlug_Click, which reports that no plug was found.
                        h.Invoke(bar,null);
                        //避免再次操作状态不一致
                        m_currentButtonIdx = m_globalParam.config.ButtonsFocus;
                    }
                }
            }
        }

        private void initialEabledButtons()
        {         
            // Clears every button and control from the container before reloading; an empty list
            // leaves the container empty.
            m_SizeablePanelContainer.Controls.Clear();            
            if ( enableButtonsArray.Count > 0 )
            {
                loadSettingButtons();
                OutlookBar bar = this.m_SettingButtons[(int)enableButtonsArray[0]];
                if(bar!= null)
                {
                    // Setting -1 makes procButtonClick pass its same-index check, so the first
                    // enabled button is fully processed; afterwards the index is set to that
                    // button whatever the click did.
                    m_currentButtonIdx = -1;
                    bar.PerformClick();
                    m_currentButtonIdx = (int)enableButtonsArray[0];
                }
            }            
        }

        public virtual void ChangeLanguage()
        {
            ((VideoReviewControl)m_SettingButtons[VIDEO_PREVIEW].userControl).ChangeLanguage();
            // The cast relies on the video preview control being the VideoReviewControl created in
            // initialSettingButtons.
            changeButtonsText();
        }

        private void changeButtonsText()
        {
            // Before initialSettingButtons there are no buttons to retitle.
            if (this.m_SettingButtons == null)
            {
                return;
            }
            string str = "";
            // Looks the text up by section and key, with the given default text; an empty result
            // keeps the current button text and stored entry.
            str = SelraRix.MultiLanguage.ConvertString("LeftSettingPanel", "LeftSettingPanel_buttonMapReview", "电子地图");
            if (str.Length != 0)
            { 
                m_SettingButtons[LeftSettingPanel.MAP_REVIEW].Text = str;
                buttonsTexts[LeftSettingPanel.MAP_REVIEW] = str;
            }

            str = SelraRix.MultiLanguage.ConvertString("LeftSettingPanel", "LeftSettingPanel_buttonRecordPlay", "录像回放");
            if (str.Length != 0)
            {
                m_SettingButtons[LeftSettingPanel.RECORD_PLAY].Text = str;
                buttonsTexts[LeftSettingPanel.RECORD_PLAY] = str;
            }

            str = SelraRix.MultiLanguage.ConvertString("LeftSettingPanel", "LeftSettingPanel_buttonRecordCheck", "文件检索");
            if (str.Length != 0)
            {
                m_SettingButtons[LeftSettingPanel.RECORD_CHECK].Text = str;
                buttonsTexts[LeftSettingPanel.RECORD_CHECK] = str;
            }

            str = SelraRix.MultiLanguage.ConvertString("LeftSettingPanel", "LeftSettingPanel_buttonVideoPreview", "视频预览");
            if (str.Length != 0)
            {
                m_SettingButtons[LeftSettingPanel.VIDEO_PREVIEW].Text = str;
                buttonsTexts[LeftSettingPanel.VIDEO_PREVIEW] = str;
            }

            str = SelraRix.MultiLanguage.ConvertString("LeftSettingPanel", "LeftSettingPanel_buttonPicCompare", "人脸比对");
            if (str.Length != 0)
            {
                // This text goes only to the button, so buttonsTexts keeps no entry for
                // PIC_COMPARE.
                m_SettingButtons[PIC_COMPARE].Text = str;
            }

            str = SelraRix.MultiLanguage.ConvertString("LeftSettingPanel", "LeftSettingPanel_mutilConference", "多人会议");
            if (str.Length != 0)
            {
                m_SettingButtons[CONFERENCE_CONTROL].Text = str;
                buttonsTexts[LeftSettingPanel.CONFERENCE_CONTROL] = str;
            }

            str = SelraRix.MultiLanguage.ConvertString("LeftSettingPanel", "LeftSettingPanel_RecordPlayRemote", "远程回放");
            if (str.Length != 0)
            {
                m_SettingButtons[RECORD_PLAY_REMOTE].Text = str;
                buttonsTexts[LeftSettingPanel.RECORD_PLAY_REMOTE] = str;
            }
        }

        public string[] getButtonsTexts()
        {
            // Refreshes the texts and returns the same array instance each time. Entries
            // changeButtonsText never writes, such as PIC_COMPARE, stay null, and plugin texts are
            // not included.
            changeButtonsText();
            return buttonsTexts;
        }
    }
}
