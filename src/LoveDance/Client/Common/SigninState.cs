namespace LoveDance.Client.Common
{
    /// <summary>
    /// State of one day's check-in entry.
    /// </summary>
    public enum SigninState
    {
        None,
        NotYet,
        NeedSign,
        FullSign
    }
}
