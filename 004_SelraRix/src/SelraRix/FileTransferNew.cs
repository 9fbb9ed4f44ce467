/*
 * Wraps the SDK's file-transfer calls so that each open transfer reports its events and progress
 * to delegates the caller supplies, on the main form's thread. FileTransferOpen stores the
 * caller's delegates and user data under a new serial number in InterfaceCallbackFinder, passes
 * that number to the SDK as pUserData, and keeps the returned handle. The SDK callback
 * OnTransferOpenEvent, registered once by the first instance built, reads the target ID on a
 * successful start and hands the event to the main form with BeginInvoke. procTransferOpenEvent
 * then maps the serial number back to its record and forwards the event. While records exist, a
 * 500 ms timer polls each transferring handle and reports its info to the progress delegate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SelraRix
{
    public class FileTransferNew
    {
        // The transfer events procTransferOpenEvent passes on: 1 starts the transfer, 3 ends it.
        public enum FILE_TRANS_EVENT { OP_START_TRANSFER = 1, OP_END_FILE_TRANS = 3 }

        /// <summary>
        /// Static, so the SDK callback is registered only once however many instances are
        /// constructed.
        /// </summary>
        private static bool isInit = false;
        //Constructor
        public FileTransferNew(GlobalParam global)
        {
            // m_globalParam is static, so each new instance replaces the GlobalParam that the
            // callbacks and the timer use.
            m_globalParam = global;
            if(!isInit)
            {
                // Held in a static field so the delegate stays reachable while native code keeps
                // its function pointer; a collected delegate would leave the SDK calling a dead
                // thunk.
                m_OnTransferOpenEvent = new BVSDKAdapter.DeleOnTransferOpenEvent(OnTransferOpenEvent);
                BVSDKAdapter.ManagedLayer_BVFileTransferSetProcFunc(m_globalParam.garnemexSdkHandle, m_OnTransferOpenEvent);
                isInit = true;
            }
        }

        //SDK callback setup
        static GlobalParam m_globalParam;
        /// <summary>
        /// Created lazily on the instance that registered the SDK callback, then reused for every
        /// event.
        /// </summary>
        DeleOnTransferOpenEvent procOnTransferOpenEvent;
        static BVSDKAdapter.DeleOnTransferOpenEvent m_OnTransferOpenEvent;

      
        //Important delegates
        public delegate void DeleOnTransferOpenEvent( IntPtr hTransfer, int iEventCode, int iResult, IntPtr pUserData, string strNruId);//hTransfer, Event, Result, UserData, NRU-ID
        /// <summary>
        /// The SDK passes its arguments as handle, pUserData, event, result; this reorders them for
        /// the UI delegate and appends the target ID.
        /// </summary>
        void OnTransferOpenEvent(IntPtr hTransfer, IntPtr pUserData, int iEventCode, int iResult)
        {


            if (procOnTransferOpenEvent == null)
            {
                procOnTransferOpenEvent = new DeleOnTransferOpenEvent(procTransferOpenEvent); // delegate pointing to procTransferOpenEvent function.
            }

            // Stays empty unless the event is a successful start and the info query also succeeds.
            string targetNruId ="";

            if (1 == iEventCode && BVSDKAdapter.SUCCEEDED(iResult))
            {
                BVSDKAdapter.GARNEMEX_File_TransferInfo transferInfo = new BVSDKAdapter.GARNEMEX_File_TransferInfo();

                if (BVSDKAdapter.SUCCEEDED(m_globalParam.fileTransNew.FileTransferGetGetInfo(hTransfer, ref transferInfo)))
                {
                    targetNruId = transferInfo.stParam.szTargetID;
                }
   
            }

            try
            {
                // If there is no main form or it has no window handle yet, the event is dropped,
                // so the record is neither marked as transferring nor removed.
                if (m_globalParam.mainForm != null)
                {
                    if (m_globalParam.mainForm.IsHandleCreated)
                    {

                        // BeginInvoke queues the call on the form's thread and returns without
                        // waiting.
                        m_globalParam.mainForm.BeginInvoke(procOnTransferOpenEvent, hTransfer, iEventCode, iResult, pUserData, targetNruId);
                    }
                }
            }
            catch (System.InvalidOperationException e)
            {
                throw e;
            }

        }

        /// <summary>
        /// Static registry that maps serial numbers to the caller's delegates; its list and counter
        /// are shared by every instance.
        /// </summary>
        class InterfaceCallbackFinder
        {
            /// <summary>
            /// Pre-incremented before use, so the first record gets serial number 1.
            /// </summary>
            static int iSerialNumber = 0;
            static List<InterfaceFinderHelper> m_finderList = new List<InterfaceFinderHelper>();
            public class InterfaceFinderHelper
            {
                public IntPtr hTransfer;
                public int iSerialNumber;
                /// <summary>
                /// Set to true on creation; RemoveFinder and procTransferOpenEvent act only on
                /// records where it is true.
                /// </summary>
                public bool bValuable;

                public Object userData;
                public Object OnEvent;

                public Object OnProgress;
                /// <summary>
                /// True between event 1 and event 3; the timer polls only records with this set.
                /// </summary>
                public bool bTransIng;

                public BVSDKAdapter.GARNEMEX_File_TransferInfo transferInfo;
                public InterfaceFinderHelper( int iSN, Object userData, Object OnEvent, object OnProgress )
                {
                    this.iSerialNumber = iSN;
                    this.userData = userData;
                    this.OnEvent = OnEvent;
                    this.bValuable = true;
                    this.OnProgress = OnProgress;
                    this.bTransIng = false;
                }
            }
            /// <summary>
            /// Poll interval in milliseconds.
            /// </summary>
            static int I_TICK_M_SECOND = 500;
            static bool isInit = false;
            static Timer timerGetTransInfo;
            /// <summary>
            /// Creates the timer on first use. Stopping the timer around the add and starting it
            /// again also restarts polling after an empty list has stopped it.
            /// </summary>
            public static InterfaceFinderHelper RecordAFinder( Object userData, Object OnEvent, object OnProgress )
            {
                if (isInit == false)
                {
                    isInit = true;
                    Init();
                }

                iSerialNumber++;

                InterfaceFinderHelper obj = new InterfaceFinderHelper( iSerialNumber, userData, OnEvent, OnProgress );

                timerGetTransInfo.Stop();
                m_finderList.Add( obj );
                timerGetTransInfo.Start();
                return obj;
            }
            /// <summary>
            /// Linear search that returns null if no record matches; the timer is restarted on both
            /// paths. RecordAFinder must have run once first, because it creates the timer.
            /// </summary>
            public static InterfaceFinderHelper GetFinderBySN( int iSN )
            {
                timerGetTransInfo.Stop();

                foreach (InterfaceFinderHelper obj in m_finderList)
                {
                    if (obj.iSerialNumber == iSN)
                    {
                        timerGetTransInfo.Start();
                        return obj;
                    }
                }

                timerGetTransInfo.Start();
                return null;
            }
            /// <summary>
            /// Restarts the timer even when the list becomes empty; the next tick stops it.
            /// </summary>
            public static void RemoveFinder( InterfaceFinderHelper finder )
            {
                if (finder.bValuable == true)
                {
                    timerGetTransInfo.Stop();

                    m_finderList.Remove( finder );

                    timerGetTransInfo.Start();
                }
            }
            static void Init()
            {
                timerGetTransInfo = new Timer();
                timerGetTransInfo.Interval = I_TICK_M_SECOND;
                timerGetTransInfo.Tick += new EventHandler( TickGetTransInfoLoop );

            }
            /// <summary>
            /// OnProgress is stored as Object and cast back to the progress delegate type.
            /// transferInfo is refreshed by ref on each successful query.
            /// </summary>
            static void TickGetTransInfoLoop( object sender, EventArgs e )
            {
                foreach (InterfaceFinderHelper obj in m_finderList)
                {
                    if (obj.bTransIng == true)
                    {
                        if (BVSDKAdapter.SUCCEEDED(m_globalParam.fileTransNew.FileTransferGetGetInfo(obj.hTransfer, ref obj.transferInfo)))
                        {
                            DeleTickTransProgress backUiFunction = (DeleTickTransProgress)obj.OnProgress;
                            if (backUiFunction != null)
                            {
                                backUiFunction(obj.transferInfo, obj.userData);
                            }
                        }
                    }
                }
                // Polling stops when no records remain; RecordAFinder restarts it.
                if (0 == m_finderList.Count)
                {
                    timerGetTransInfo.Stop();
                }
            }
        }



        public delegate void DeleOpenTransferEvent( IntPtr hTransfer, int iEventCode, int iResult, Object pUserData, string strNruId );//hTransfer, Event, Result, UserData, NRU-ID     
        /// <summary>
        /// Runs on the main form's thread. pUserData carries the serial number as a pointer value;
        /// for example, the third open stores IntPtr(3), and ToInt32 returns 3.
        /// </summary>
        void procTransferOpenEvent( IntPtr hTransfer, int iEventCode, int iResult, IntPtr pUserData, string strNruId )
        {

            Int32 iSN = pUserData.ToInt32();
            InterfaceCallbackFinder.InterfaceFinderHelper InterObject = InterfaceCallbackFinder.GetFinderBySN( iSN );
            if (InterObject != null && InterObject.bValuable == true)
            {
                DeleOpenTransferEvent backUiFunction = (DeleOpenTransferEvent)InterObject.OnEvent;
                if (backUiFunction != null)
                {
                    backUiFunction( hTransfer, iEventCode, iResult, InterObject.userData, strNruId );
                }

                // The caller's delegate has already run, so during event 3 the record is still
                // registered. Other event codes are only forwarded.
                if (1 == iEventCode)
                {
                    InterObject.bTransIng = true;
                }
                else if (3 == iEventCode)
                {
                    InterObject.bTransIng = false;
                    InterfaceCallbackFinder.RemoveFinder( InterObject );
                }
            }
        }

        /// <summary>
        /// The aliases share the underlying values: FTP_VERSION_OLD is 0, and FTP_VERSION_NEW and
        /// FTP_NGP are 1, so they compare equal to OLD_FTP and NEW_FTP.
        /// </summary>
        public enum FTPVersion:int
        {
            OLD_FTP = 0,
            NEW_FTP = 1,
            FTP_VERSION_OLD = OLD_FTP, FTP_VERSION_NEW = NEW_FTP, FTP_NGP = NEW_FTP,
        }
        /// <summary>
        /// The record is created before the SDK call so its serial number can travel in pUserData.
        /// transferParam is passed by value, so the caller's copy is left unchanged. Returns the
        /// SDK result code.
        /// </summary>
        public int FileTransferOpen(ref IntPtr phTransfer, BVSDKAdapter.GARNEMEX_File_TransferParam transferParam, DeleOpenTransferEvent OnOpenTrans, DeleTickTransProgress OnProgress, Object userData)
        {

            IntPtr iSize = Marshal.AllocHGlobal( Marshal.SizeOf( typeof( BVSDKAdapter.GARNEMEX_File_TransferParam ) ) );

            InterfaceCallbackFinder.InterfaceFinderHelper interfaceFinder = InterfaceCallbackFinder.RecordAFinder( userData, OnOpenTrans, OnProgress );

            transferParam.pUserData =new IntPtr( interfaceFinder.iSerialNumber );
            // fDeleteOld is false because the buffer is freshly allocated and holds no structure
            // yet.
            Marshal.StructureToPtr( transferParam, iSize, false );

            int ret = BVSDKAdapter.ManagedLayer_BVFileTransferOpen(m_globalParam.garnemexSdkHandle, ref phTransfer, iSize);
            if (BVSDKAdapter.SUCCEEDED(ret))
            {
                // Stores the handle so the timer can query this transfer once event 1 arrives.
                interfaceFinder.hTransfer = phTransfer;
            }
            else
            {
                InterfaceCallbackFinder.RemoveFinder( interfaceFinder );
            }
            // Freed after the SDK call returns, whatever its result.
            Marshal.FreeHGlobal( iSize );
            return ret;
        }


        #region Tick notificatons
        public delegate void DeleTickTransProgress( BVSDKAdapter.GARNEMEX_File_TransferInfo transferInfo, Object userData );
        /// <summary>
        /// Shared by the start-event handler and the progress timer.
        /// </summary>
        public int FileTransferGetGetInfo(IntPtr hTransfer, ref BVSDKAdapter.GARNEMEX_File_TransferInfo transferInfo)
        {
            return BVSDKAdapter.ManagedLayer_BVFileTransferGetInfo(m_globalParam.garnemexSdkHandle, hTransfer, ref transferInfo);
        }
        #endregion

        /// <summary>
        /// Only closes the SDK handle. The record is removed only on event 3 or when the open
        /// fails.
        /// </summary>
        public int FileTransferClose(IntPtr hTransfer)
        {
            return BVSDKAdapter.ManagedLayer_BVFileTransferClose(m_globalParam.garnemexSdkHandle, hTransfer);
        }
    }
}
