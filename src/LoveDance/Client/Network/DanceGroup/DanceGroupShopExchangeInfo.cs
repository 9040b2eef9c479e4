namespace LoveDance.Client.Network.DanceGroup
{
    public class DanceGroupShopExchangeInfo
    {
    }
}
