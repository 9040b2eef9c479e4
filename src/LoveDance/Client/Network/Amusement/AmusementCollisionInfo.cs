namespace LoveDance.Client.Network.Amusement
{
    public class AmusementCollisionInfo
    {
    }
}
