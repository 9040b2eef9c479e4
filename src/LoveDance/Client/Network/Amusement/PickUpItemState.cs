namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// Result of picking up a reward of the park; sent as a byte.
    /// </summary>
    public enum PickUpItemState : byte
    {
    }
}
