namespace LoveDance.Client.Network.Medal
{
    public class MedalInfoCardKeys
    {
    }
}
