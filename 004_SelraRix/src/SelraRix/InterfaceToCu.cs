/*
 * Copies a pan-tilt-zoom control structure into unmanaged memory and passes it, with the SDK
 * handle from the shared global parameters, to the adapter's device control call for one device
 * and PTZ index.
 */
namespace SelraRix
{
    public class InterfaceToCu
    {
        private GlobalParam m_globalParam;

        public InterfaceToCu(GlobalParam globalParam)
        {
            m_globalParam = globalParam;
        }

        public int PTZControl(nint session, string puId, int ptzIdx, GARNEMEX_PUCFG_PTZControl ptzCtrl)
        {
            nint ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(typeof(GARNEMEX_PUCFG_PTZControl)));
            System.Runtime.InteropServices.Marshal.StructureToPtr(ptzCtrl, ptr, false);

            // The device ID is sent as UTF-8 bytes.
            int ret = BVSDKAdapter.ManagedLayer_CuSetPuPtzControl(
                m_globalParam.garnemexSdkHandle, session,
                System.Text.Encoding.UTF8.GetBytes(puId), ptzIdx, ptr);

            // A failing code is returned unchanged, and any code the adapter treats as success
            // becomes 0.
            if (!BVSDKAdapter.SUCCEEDED(ret))
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
                return ret;
            }

            return 0;       // success
        }

        ///<summary>
        ///退出
        ///</summary>
        public virtual void logout()
        {
        }
    }
}
