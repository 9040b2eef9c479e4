namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// How rare a picked-up reward of the park is; sent as a byte.
    /// </summary>
    public enum PickUpLucky : byte
    {
    }
}
