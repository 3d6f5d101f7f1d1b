namespace TalviVel
{
    /// <summary>
    /// Native WLAN API types.
    /// </summary>
    public static class Wlan
    {
        /// <summary>
        /// One network of a WLAN scan, as ApInfo stores it.
        /// </summary>
        public struct WlanAvailableNetwork
        {
        }
    }
}
