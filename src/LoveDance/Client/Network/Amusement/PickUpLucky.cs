namespace LoveDance.Client.Network.Amusement
{
    public enum PickUpLucky : byte
    {
    }
}
