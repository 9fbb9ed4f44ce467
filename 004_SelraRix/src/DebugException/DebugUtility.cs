namespace DebugException
{
    /// <summary>
    /// Debug traces of the plug-in and reflection helpers, kept in the client log.
    /// </summary>
    public static class DebugUtility
    {
        public static void Debug(string message)
        {
            LogUtility.Logger.Debug(message);
        }
    }
}
