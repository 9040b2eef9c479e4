namespace LoveDance.Client.Common
{
    /// <summary>
    /// 给孩子换装的结果，0为成功
    /// </summary>
    public enum ChildDressUpRes
    {
        SUC = 0,
    }
}
