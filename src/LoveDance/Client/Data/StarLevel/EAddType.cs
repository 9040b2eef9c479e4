namespace LoveDance.Client.Data.StarLevel
{
    /// <summary>
    /// How a star level's bonus (BasicAddInfo.m_AddType) adds: 0 multiplies (shown in percent),
    /// 1 adds its value.
    /// </summary>
    public enum EAddType : byte
    {
        AddPercent = 0,
        AddBlue = 1,
    }
}
