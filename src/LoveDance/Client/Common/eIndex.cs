namespace LoveDance.Client.Common
{
    /// <summary>
    /// Indexes into an item's type bytes (CItemInfo.m_anType): the third byte is the cloth part.
    /// </summary>
    public enum eIndex
    {
        ANTYPE_2 = 2,
    }
}
