namespace LoveDance.Client.Common
{
    /// <summary>
    /// 送走孩子的结果，0为成功
    /// </summary>
    public enum SendAwayChild_Result
    {
        SUC = 0,
    }
}
