/*
 * Represents one polyline on the native map. The native line is created as soon as the object is
 * constructed, with the outcome kept in IsCreateLineSuss and the native handle in Handle. AddPoint
 * sends one new point as an update and appends it to Param only after the native call succeeds, so
 * Param tracks what was accepted. Equality goes by line ID, which MAPLineManagerCmd relies on to
 * reject duplicates.
 */
using SelraRix;
using static SelraRix.BVMapAdapter;
using SPDebugFacade;
using SPRouteMapFacade.SPRouteMap.SPMapEvent;
using SPRouteMapFacade.SPRouteMap.SPMapMember.SPMAPLine.SPMAPLineInfo;
using System;
using System.Runtime.InteropServices;

namespace SPRouteMapFacade.SPRouteMap.SPMapMember.SPMAPLine
{
    public class MAPFoldLine
    {
        private bool _isCreateLineSuss;
        public MAPFoldLine(MAPLineInfo info, MAPLineParam param)
        {
            this.Info = info;
            this.Param = param;
            // A native failure does not throw. Callers must check IsCreateLineSuss before using
            // Handle, which stays IntPtr.Zero when creation fails.
            if (!this.Init())
            {
                _isCreateLineSuss = false;
            }
            else
            {
                _isCreateLineSuss = true;
            }
        }
        public bool IsCreateLineSuss
        {
            get { return _isCreateLineSuss; }
        }

        private bool Init()
        {
            IntPtr pInfo = Info.GetCPtrMapLineInfo();
            IntPtr pParam = Param.GetCPtrMapLineParam();
            IntPtr handle = IntPtr.Zero;
            int iRet = BVMapManager.ManagedLayer_BVMapCreateLine(MAPSDKHandle.GetMapHandle(), ref handle, pInfo, pParam);
            // Both marshalled blocks are released right after the create call, whatever its
            // result.
            Marshal.FreeHGlobal(pInfo);
            Marshal.FreeHGlobal(pParam);
            if (BVSDKAdapter.SUCCEEDED(iRet))
            {
                this.Handle = handle;
                return true;
            }
            else
            {
                DebugHelper.Printf("地图线创建失败, 错误码: " + iRet.ToString());
            }
            return false;
        }

        public bool AddPoint(MAPPoint point)
        {
            if (point == null) { return false; }

            // A clone is sent rather than Param itself so that the update carries only the new
            // point, and Param stays untouched if the native call fails.
            MAPLineParam param = (MAPLineParam)Param.Clone();
            param.Points.Clear();
            param.Points.Add(point);
            IntPtr pParam = param.GetCPtrMapLineParam();
            try
            {
                int iRet = BVMapManager.ManagedLayer_BVMapUpdateLine(MAPSDKHandle.GetMapHandle(), this.Handle, pParam);
                if (BVSDKAdapter.SUCCEEDED(iRet))
                {
                    this.Param.Points.Add(point);
                    return true;
                }
            }
            catch (Exception E)
            {
                Console.WriteLine(E.Message + "\n" + E.StackTrace);
            }
            finally
            {
                // The point array referenced inside the marshalled struct is read back and
                // released before the struct block itself, on success, failure or exception alike.
                Marshal.FreeHGlobal(((BVMAP_LineParam)Marshal.PtrToStructure(pParam, typeof(BVMAP_LineParam))).pPoint);
                Marshal.FreeHGlobal(pParam);
            }
            return false;
        }

        //地图线句柄
        public IntPtr Handle
        {
            get;
            set;
        }

        //地图线的信息
        public MAPLineInfo Info
        {
            get;
            set;
        }

        //地图线的参数
        public MAPLineParam Param
        {
            get;
            set;
        }

        public override bool Equals(object obj)
        {
            MAPFoldLine item = obj as MAPFoldLine;
            return item != null && item.Info.ID.Equals(this.Info.ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
