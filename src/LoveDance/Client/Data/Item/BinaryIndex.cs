namespace LoveDance.Client.Data.Item
{
    /// <summary>
    /// Where a kind of item keeps its own type in the item's three-level classification
    /// (CItemInfo.m_anType): a badge's specific type is the third level.
    /// </summary>
    public enum BinaryIndex
    {
        BadgeSpecificTypeIndex = 2,
    }
}
