namespace LoveDance.Client.Common
{
    /// <summary>
    /// A business card frame given as a reward, by card id.
    /// </summary>
    public interface ICardFrameItemInfo
    {
        uint CardId { get; }
    }
}
