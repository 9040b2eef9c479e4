namespace LoveDance.Client.Network.Messages
{
    /// <summary>
    /// 服务器发来的一条补偿奖励，等到合适的时候再显示
    /// </summary>
    public class EqualizeInfo
    {
    }
}
