namespace LoveDance.Client.Common
{
    /// <summary>
    /// A cloth's grade (CItemInfo.m_EffectLevel); the star level bag shows grades from Crystal (2) up.
    /// </summary>
    public enum ItemGradeType : byte
    {
        Crystal = 2,
    }
}
