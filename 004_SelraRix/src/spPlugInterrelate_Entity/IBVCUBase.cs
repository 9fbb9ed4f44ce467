namespace spPlugInterrelate_Entity
{
    /// <summary>
    /// What every entity a plug-in sees is (session, device, channel, user).
    /// </summary>
    public interface IBVCUBase
    {
    }

    /// <summary>
    /// A part of a device (alert input, GPS, serial port) that plug-ins reach through the device.
    /// </summary>
    public interface IBVCUPuSubDev
    {
    }
}
