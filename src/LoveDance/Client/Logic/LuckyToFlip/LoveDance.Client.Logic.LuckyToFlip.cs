/*
 * Flip reward kinds as byte codes, fixed from None = 0 to Aggregate = 3.
 */
namespace LoveDance.Client.Logic.LuckyToFlip
{
    public enum FlipRewardType : byte
    {
        None = 0,
        Rare = 1,
        Super = 2,
        Aggregate = 3
    }
}
