/*
 * Read-only brief item data: the id, a ushort count and Matune.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 物品的简要信息：物品ID、数量和有效期
    /// </summary>
    public interface IItemBriefInfo
    {
        uint ItemId { get; }

        ushort Count { get; }

        int Matune { get; }
    }
}
