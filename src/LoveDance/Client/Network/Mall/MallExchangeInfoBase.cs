namespace LoveDance.Client.Network.Mall
{
    public class MallExchangeInfoBase
    {
    }
}
