/*
 * A user control that shows one GPS point on an embedded map and opens a larger map dialog when
 * clicked. SetGlobalParam must come first, because initMap, SetShowGpsData and the click handler
 * all read m_globalParam. initMap creates a native map inside panelMap and registers its handle
 * with the current point in mapReviewer.MapConferenceHandle. SetShowGpsData converts raw
 * coordinates, refreshes that registry entry and asks the reviewer to draw the point. The
 * transparent overlay covers the map and takes the clicks.
 */
using System;
using System.Text;
using System.Windows.Forms;

using SelraRix;
using static SelraRix.MapReviewer;
using System.Runtime.InteropServices;

namespace EvneTra
{
    public partial class ConferenceDialogGpsV2 : UserControl
    {
        public IntPtr m_mapHandle = IntPtr.Zero;
        private IntPtr m_Ihandle = IntPtr.Zero;
        private MapDisplayPanel map = new MapDisplayPanel();
        private MonitorGlobalParam m_globalParam;
        private BVMapAdapter.BVMAP_Point pointPos;

        public ConferenceDialogGpsV2()
        {
            InitializeComponent();
            pointPos = new BVMapAdapter.BVMAP_Point();

        }
        public void SetGpsLocationData(BVMapAdapter.BVMAP_Point pointPos)
        {
            this.pointPos = pointPos;
        }
        public void SetGlobalParam(MonitorGlobalParam globalParam, GARNEMEX_IM_TYPE ImType)
        {
            m_globalParam = globalParam;

            // The map is created only for GARNEMEX_IM_TYPE_MOBILE_2. For any other type map.handle is
            // never registered, and SetShowGpsData then skips the registry update.
            if (ImType == GARNEMEX_IM_TYPE.GARNEMEX_IM_TYPE_MOBILE_2)
            {
                initMap();
            }
        }

        public void initMap()
        {
            // Reading Control.Handle creates the window handle if it does not exist yet, so the
            // control has a native window before the map is created.
            m_Ihandle = this.Handle;
            map.panel = this;
            // The map is created as a child of panelMap's window, and map.handle is filled in
            // through the ref parameter.
            if (BVSDKAdapter.SUCCEEDED(BVMapAdapter.ManagedLayer_BVMapCreate(m_globalParam.bvMapHandle, ref map.handle, this.panelMap.Handle, System.Text.UTF8Encoding.UTF8.GetBytes(""))))
            {
                // The key check stops a second initMap call on the same map handle from throwing
                // on Add.
                if (!m_globalParam.mapReviewer.MapConferenceHandle.ContainsKey(map.handle))
                {
                    m_globalParam.mapReviewer.MapConferenceHandle.Add(map.handle, this.pointPos);
                }
            }
            else
            {
                Console.Write("");
            }
        }

        public void SetShowGpsData(GARNEMEX_PUCFG_GPSData bvGpsData)
        {
           
            BVMapAdapter.BVMAP_PointParam mapTest = new BVMapAdapter.BVMAP_PointParam();
            // The struct records its own unmanaged size in iSize before it is passed on.
            mapTest.iSize = Marshal.SizeOf(typeof(BVMapAdapter.BVMAP_PointParam));

            // Coordinates arrive as integers scaled by 10^7. For example, 301234567 becomes about
            // 30.1234567. The division is done in single precision, so only about seven
            // significant digits survive.
            pointPos.dLat = bvGpsData.iLatitude / 10000000.0f;
            pointPos.dLng = bvGpsData.iLongitude / 10000000.0f;
            mapTest.stPoint = pointPos;
            if (m_globalParam.mapReviewer.MapConferenceHandle.ContainsKey(map.handle))
            {
                m_globalParam.mapReviewer.MapConferenceHandle[map.handle] = this.pointPos;
            }
            m_globalParam.mapReviewer.showSharePointV2(mapTest, map.handle);
        }

        private void transparentPanelMap_Click(object sender, EventArgs e)
        {
            bool visible = false;
            // Opens the chat's map dialog centred on this control's current point, with
            // ControlVisible(false). ShowDialog blocks until the user closes it.
            m_globalParam.conferenceRight.GetConferenceParam().m_chatDialog.GetDialogSend().FormGpsMap.initMap(this.pointPos);
            m_globalParam.conferenceRight.GetConferenceParam().m_chatDialog.GetDialogSend().FormGpsMap.ControlVisible(visible);
            m_globalParam.conferenceRight.GetConferenceParam().m_chatDialog.GetDialogSend().FormGpsMap.ShowDialog();

            return;
        }
    }
}
