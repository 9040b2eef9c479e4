namespace LoveDance.Client.Network.Amusement
{
    public enum PickUpItemState : byte
    {
    }
}
