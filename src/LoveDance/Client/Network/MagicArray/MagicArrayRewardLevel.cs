namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// The reward levels a magic array's preview asks for: the general rewards and the advanced
    /// (top) ones.
    /// </summary>
    public enum MagicArrayRewardLevel : byte
    {
        MAREWLV_General = 1,
        MAREWLV_Advance = 2,
    }
}
