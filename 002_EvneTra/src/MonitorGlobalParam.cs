/*
 * Holds the shared state for the monitor component: it derives from SelraRix.GlobalParam with
 * ComponentType.Monitor and keeps public references to the panels, forms and helpers so they can
 * reach one another. Typed properties cast the base class's general fields to monitor-specific
 * types. ChangeLanguage passes a language switch to the base, to each created window, and finally
 * to SelraRix.Event.
 */
using System.Collections;
using EvneTra.RecordCheck;

namespace EvneTra
{
    public class MonitorGlobalParam : SelraRix.GlobalParam
    {
        /// <summary>
        /// Apart from the five members set in the constructor, these references start as null and
        /// stay null until other code assigns them.
        /// </summary>
        public VideoReviewControl videoReview;
        public PersonnalList personnalList;
        public Monitors monitors;
        public RecordCheckControl recordCheck;
        public RecordCheckWorkingArea recordDataSheet;
        public PuGroup puGroup;
        public RecordPlayLeftPanel recordPlayLeftPanel;
        public RecordPlay recordPlay;
        public PicCompareLeft picCompareLeft;
        public PicCompareRight picCompareRight;
        public MapReviewPanel mapPanel;// 地图观看主面板
        public MapReview mapReviewList;
        public NruList nruList;
        public PuFtpList puFtpList;
        public ConferenceLeft conferenceLeft;
        public ConferenceRight conferenceRight;
        public FormConference formConference;
        public Conference conference;
        public P2PTalk p2pTalk;
        public P2PTalkMainPanel p2pTalkMain;
        /// <summary>
        /// Untyped ArrayList that the constructor creates empty, so it is not null unless it is
        /// reassigned later.
        /// </summary>
        public ArrayList tvWalls;
        public ReviewGroup reviewGroup;
        public DoLinkAction doLinkAction;

        public DispitchWindow dispitchWindow;
        public FormMessageManager formMessageManager;
        public FormShowUserInfo formShowUserInfo;
        public FormShowPUInfo formShowPUInfo;
        public RecordManage recordManage;
        public FormDownloadManage formDownloadManage;
        public FormVoiceCallInvitation formVoiceCallInvitation;
        public GeneralCallWindow generalCallWindow;
        public UserControlAlarmInfo userControlAlarmInfo;

        #region 远程回放参数
        public UCRecordPlayRemoteLeftPanel RecordPlayRemoteLeftPanel { get; set; }
        public UCRecordPlayRemote RecordPlayRemote { get; set; }
        #endregion
        /// <summary>
        /// ReviewGroup, DoLinkAction and GeneralCallWindow receive this object before the
        /// constructor finishes, so at that moment only the fields assigned before them are set.
        /// </summary>
        public MonitorGlobalParam() : base(ComponentType.Monitor)
        {
            this.tvWalls = new ArrayList();
            this.userControlAlarmInfo = new UserControlAlarmInfo();
            this.reviewGroup = new ReviewGroup(this);
            this.doLinkAction = new DoLinkAction(this);
            this.generalCallWindow = new GeneralCallWindow(this);
        }

        /// <summary>
        /// Casts the base mainForm field: this returns null if the field is null and throws
        /// InvalidCastException if it holds a different form type.
        /// </summary>
        public FormMonitorMain MonitorMainForm
        {
            get
            {
                return (FormMonitorMain)this.mainForm;
            }
        }

        /// <summary>
        /// Uses the same cast pattern as MonitorMainForm, applied to the base interfaceToCu field.
        /// </summary>
        public CuAdapter CuAdapter
        {
            get
            {
                return (CuAdapter)this.interfaceToCu;
            }
        }

        /// <summary>
        /// Uses the same cast pattern, applied to the base cuToInterface field.
        /// </summary>
        public InterfaceAdapter IfAdapter
        {
            get
            {
                return (InterfaceAdapter)this.cuToInterface;
            }
        }

        /// <summary>
        /// Calls the base first, then each listed window only if it has been created, and calls
        /// SelraRix.Event.ChangeLanguage last.
        /// </summary>
        public override void ChangeLanguage()
        {
            base.ChangeLanguage();
            if (this.loginForm != null)
            {
                this.loginForm.ChangeLanguage();
            }
            if (this.mainForm != null)
            {
                this.mainForm.ChangeLanguage();
            }
            if (this.mapPanel != null)
            {
                this.mapPanel.ChangeLanguage();
            }
            if (this.recordPlay != null)
            {
                this.recordPlay.ChangeLanguage();
            }
            if (this.mapReviewList != null)
            {
                this.mapReviewList.ChangeLanguage();
            }
            if (this.recordCheck != null)
            {
                this.recordCheck.ChangeLanguage();
            }
            if (this.recordPlayLeftPanel != null)
            {
                this.recordPlayLeftPanel.ChangeLanguage();
            }
            if (this.videoReview != null)
            {
                this.videoReview.ChangeLanguage();
            }
            if (this.conferenceLeft != null)
            {
                this.conferenceLeft.ChangeLanguage();
            }
            SelraRix.Event.ChangeLanguage();
        }
    }
}
