/*
 * Declares the state of a video review user control: fixed image indices for tree-node icons,
 * alert-output operation codes, fields for a tree view with a sort timer and expanded-node list,
 * three Windows Forms timers, and references to sessions and devices. Disposal releases the
 * component container only on an explicit dispose, then hands off to the base control.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Data.SQLite;
using System.Net.Sockets;


//添加BrariDex程序集
using SelraRix;
using SmartEyeManager;

namespace EvneTra
{
    public partial class VideoReviewControl : UserControl
    {
        #region ==========枚举树节点的类型====!!!!!!!!!!!!!!!!!!!!
        //--------------------------------------
        //树节点的图标类型，依赖于VisualRootTreeList的图片列表 见 生成图片序列资源
        private const int SERVER_ONLINE = 0;
        /// <summary>
        /// The icon values run from 0 to 17 without gaps. Each one must equal its icon's position
        /// in the image list, so inserting an image in the middle means renumbering every later
        /// constant.
        /// </summary>
        private const int SERVER_OFFLINE = 1;
        private const int PU_ON_NO_SPEAK = 2;
        private const int PU_ON_SPEAK = 3;
        private const int PU_ON_SPEAKING = 4;
        private const int PU_OFF_NO_SPEAK = 5;
        private const int PU_OFF_SPEAK = 6;
        /// <summary>
        /// The channel icons form two blocks of four: a base value, then +1 for A, +2 for V and +3
        /// for AV. For example, CNL_ON_AV is 7+3 = 10, and CNL_OFF_AV is 11+3 = 14.
        /// </summary>
        private const int CNL_ON = 7;
        private const int CNL_ON_A = 8;
        private const int CNL_ON_V = 9;
        private const int CNL_ON_AV = 10;
        private const int CNL_OFF = 11;
        private const int CNL_OFF_A = 12;
        private const int CNL_OFF_V = 13;
        private const int CNL_OFF_AV = 14;
        private const int PU_FOLDER_IMAGE_IDX = 15;
        private const int PU_FLICK_LIGHT = 16;
        private const int PU_FLICK_DARK = 17;
        #endregion




        #region ==========警报输出的操做类型
        /// <summary>
        /// alert operation types
        /// </summary>
        private const int ALERTOUT_OPEN = 0;
        /// <summary>
        /// The three alert-output codes (0, 1, 2) must stay distinct because they are plain ints,
        /// not an enum, and nothing else tells them apart.
        /// </summary>
        private const int ALERTOUT_BREAK = 1;
        private const int ALERTOUT_TWINKLE = 2;
        #endregion




        //-------------------------------------------------------------------

        private MonitorGlobalParam m_globalParam;

        public TreeView m_TreeView;
        private TreeNodeBlink m_treeNodeBlink;
        private EvneTra.MainLeftPanel.Propaganda propagandaInstance;
        private ImageList m_puListImageList;
        private TreeNode m_selectedNode;
        private TreeNode m_topTreeNode;
        private int m_iHorizonPos;                          //记录当前水平滚动条位置

        private TreeSortByString m_TreeSortByString;
        private bool m_bTreeViewIsNeedSort;                        //判断是否需要重新排序
        private System.Timers.Timer m_treeViewSortTimer;//排序树形图响应队列
        private ArrayList m_storageExpandTreeNode;
        private TreeNodeInType m_currentNode;   //当前选择的树节点

        /// <summary>
        /// last get ptz attr's time
        /// </summary>
        private DateTime m_lastGetPTZAttrTime = DateTime.Now;

        private long msSinceInfoQuery;
        private int iInterVal;
        private int iTimingTime;

        private VideoReviewControl.UpdateButtonNumeric delegateUpdateButtonNumeric;
      //---------------------------------------------------------------------
      public int  iIndex;
      //-------------------------------------
      public int bClickForDeviceInfo;
      
      public SelraRix.CuSession.Pu AlertPu;
      public SelraRix.CuSession.Pu CurrentPu;
      private ListViewItem lvItem;
      private ImageList imglst_genre;
      private bool bFirstClickListCombox;

      private string strOn;
      private string strOff;
      private string strFlicker;
      

      /// <summary>
      /// This is a jagged array, so each row is a separate byte array that may differ in length and
      /// stays null until it is assigned.
      /// </summary>
      private byte[][] m_IPC_list;
      private SelraRix.GARNEMEX_PUCFG_VideoIn m_GARNEMEX_PUCFG_VideoIn;
      private TreeNodeInType m_Node;




        #region Web用户代理列表群
        #endregion
        //---------------------
      
        private System.Windows.Forms.Timer timerCycle;
        private System.Windows.Forms.Timer timerAlertOutInfo;
        private System.Windows.Forms.Timer timerTotalTime;
        private FormPropagandaUA m_formPropagandaUA;

        /// <summary>
        /// The container is disposed only when disposing is true, meaning an explicit Dispose call
        /// rather than finalization. The base Dispose runs on both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check is needed because the container may never have been created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
