/*
 * Each value is set explicitly, so reordering the members keeps 0 to 2 unchanged.
 */
namespace LoveDance.Client.Logic.Wedding
{
    /// <summary>
    /// 婚礼种类
    /// </summary>
    public enum EWeddingType : byte
    {
        EWT_SingleMale = 0,
        EWT_MarriedMale = 1,
        EWT_FemaleSingle = 2,
    }
}
