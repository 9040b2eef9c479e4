namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// The result of an explore request (start, speed up); 0 is success, any other value an error.
    /// </summary>
    public enum ExploreErrorType : byte
    {
        Ok = 0,
    }
}
