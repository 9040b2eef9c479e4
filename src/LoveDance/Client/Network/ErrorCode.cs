namespace LoveDance.Client.Network
{
    /// <summary>
    /// Result code of a request; 0 is success, other values are the reason it failed.
    /// </summary>
    public enum ErrorCode : byte
    {
        Success = 0,
    }
}
