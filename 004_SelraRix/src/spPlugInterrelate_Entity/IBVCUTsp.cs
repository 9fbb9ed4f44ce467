/*
 * Declares a Tsp channel that is also a PU sub-device, with Open taking separate read and write
 * switches, Write sending raw bytes, Close, and a listener manager for its events.
 */
namespace spPlugInterrelate_Entity
{
    public interface IBVCUTsp : IBVCUPuSubDev, IBVCUChannel, IBVCUBase
    {
        spPlugInterrelate_Event.GARNEMEXTspListenerManage EventListener { get; }

        spPlugInterrelate_Cmd.ResultValue Open(GARNEMEXPlugInformation plugInfo, bool enableReadTsp, bool enableWriteTsp);

        spPlugInterrelate_Cmd.ResultValue Close(GARNEMEXPlugInformation plugInfo);

        spPlugInterrelate_Cmd.ResultValue Write(GARNEMEXPlugInformation plugInfo, byte[] data);
    }
}
