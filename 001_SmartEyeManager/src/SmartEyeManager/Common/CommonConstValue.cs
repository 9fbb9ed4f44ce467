namespace SmartEyeManager.Common
{
    /// <summary>
    /// Constants the device selection tree compares counts and positions with.
    /// </summary>
    public static class CommonConstValue
    {
        public const int INT_ZER0 = 0;
    }
}
