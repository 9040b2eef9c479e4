namespace LoveDance.Client.Common
{
    /// <summary>
    /// 消息盒的消息种类
    /// </summary>
    public enum MsgBoxInfoType : byte
    {
        MsgBoxInfo = 0,
    }
}
