namespace LoveDance.Client.Network.Amusement
{
    public class AsmusementCollisionConfig
    {
    }
}
