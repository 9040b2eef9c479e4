namespace LoveDance.Client.Data
{
    /// <summary>
    /// The star hall's settings the panels read. No table or message of the first commit carries
    /// them, so they keep their plain default.
    /// </summary>
    public static class LWStarDataMgr
    {
        /// <summary>
        /// The star hall's help text (none).
        /// </summary>
        public static string HelpDoc
        {
            get { return string.Empty; }
        }
    }
}
