namespace LoveDance.Client.Common
{
    public interface ICardFrameItemInfo
    {
    }
}
