/*
 * A plain holder with no reading code. m_StyleId is a uint style id, the kind
 * BlessCardData.GetStyleInfoByID looks up.
 */
namespace LoveDance.Client.Logic.WeddingBlessCard
{
    /// <summary>
    /// 一张婚礼祝福卡：卡的样式，新郎和新娘的角色ID（同性伴侣时m_nSmallRoleId是扮演新娘的一方），情侣ID
    /// </summary>
    public class WeddingBlessCardInfo
    {
        public uint m_StyleId;
        public uint m_coupleId;
        public uint m_maleRoleId;
        public uint m_femaleRoleId;
        public uint m_nSmallRoleId;
    }
}
