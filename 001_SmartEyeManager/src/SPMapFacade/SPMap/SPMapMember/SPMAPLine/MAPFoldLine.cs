/*
 * Wraps one polyline drawn through the map engine. The constructor marshals Info and Param to
 * unmanaged memory and asks the engine to create the line on the shared map handle. It records
 * success in IsCreateLineSuss and the engine's line handle in Handle. AddPoint sends single points
 * to the engine and appends each accepted point to Param, so Param lists exactly the points the
 * engine has accepted.
 */
using System;
using SelraRix;
using SPMapFacade.SPMap.SPMapEvent;
using SPMapFacade.SPMap.SPMapMember.SPMAPLine.SPMAPLineInfo;
using System.Runtime.InteropServices;

namespace SPMapFacade.SPMap.SPMapMember.SPMAPLine
{
    public class MAPFoldLine
    {
        private bool _isCreateLineSuss;

        public MAPFoldLine(MAPLineInfo info, MAPLineParam param) {
            Info = info;
            Param = param;
            if (!Init())
            {
                _isCreateLineSuss = false;
                return;
            }
            _isCreateLineSuss = true;
            
        }

        public bool IsCreateLineSuss
        {
            get { return _isCreateLineSuss; }
        }

        private bool Init() {


            // Both blocks are freed right after the create call, whether it succeeded or failed.
            IntPtr InfoPtr = Info.GetCPtrMapLineInfo();
            IntPtr ParamPtr = Param.GetCPtrMapLineParam();

            IntPtr mapLineHandle = IntPtr.Zero;
            int resultCode = BVMapAdapter.ManagedLayer_BVMapCreateLine(MAPSDKHandle.GetMapHandle(), ref mapLineHandle, InfoPtr, ParamPtr);
            
            Marshal.FreeHGlobal(InfoPtr);
            Marshal.FreeHGlobal(ParamPtr);
            
            // On failure the error code is logged and Handle stays IntPtr.Zero.
            if (BVSDKAdapter.SUCCEEDED(resultCode)) {
                Handle = mapLineHandle;
                return true;
            }
            else
            {
                SPDebugFacade.DebugHelper.Printf("地图线创建失败, 错误码: " + resultCode.ToString());
                return false;
            }
            
        }

        public bool AddPoint(MAPPoint point)
        {
            if (point == null)
            {
                return false;
            }
            // The update sends a clone holding only the new point, so Param itself is untouched
            // unless the engine reports success.
            MAPLineParam newMAPLineParam = (MAPLineParam)this.Param.Clone();
            newMAPLineParam.Points.Clear();
            newMAPLineParam.Points.Add(point);

            IntPtr ParamPtr = newMAPLineParam.GetCPtrMapLineParam();
            try
            {
                if (SelraRix.BVSDKAdapter.SUCCEEDED(
                    SelraRix.BVMapAdapter.ManagedLayer_BVMapUpdateLine(MAPSDKHandle.GetMapHandle(), this.Handle, ParamPtr)))
                {
                    this.Param.Points.Add(point);
                    return true;
                }
                else
                {
                    return false;
                }
               
            }
            catch (Exception exception)
            {
                // An exception is written to the console, and the method then falls through to
                // return false.
                Console.WriteLine(exception.Message + "\n" + exception.StackTrace);
            }
            finally
            {
                // Frees the point array inside the marshalled struct, then the struct block
                // itself. This runs on success, on failure and after an exception.
                Marshal.FreeHGlobal(((BVMapAdapter.BVMAP_LineParam)Marshal.PtrToStructure(ParamPtr, typeof(BVMapAdapter.BVMAP_LineParam))).pPoint);
                Marshal.FreeHGlobal(ParamPtr);
            }
            return false;
        }

        /// <summary>
        /// 句柄
        /// </summary>
        public IntPtr Handle { get; set; }
        /// <summary>
        /// 地图线信息
        /// </summary>
        public MAPLineInfo Info { get; set; }
        /// <summary>
        /// 要创建地图线的参数, 注:不可修改
        /// </summary>
        public MAPLineParam Param { get; set; }

        /// <summary>
        /// Two lines are equal when their Info IDs are equal; MAPLineManagerCmd relies on this for
        /// its duplicate check.
        /// </summary>
        public override bool Equals(object obj)
        {
            MAPFoldLine line = obj as MAPFoldLine;
            return line.Info.ID.Equals(this.Info.ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
