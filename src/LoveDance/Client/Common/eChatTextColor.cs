namespace LoveDance.Client.Common
{
    /// <summary>
    /// 聊天文字的颜色，消息里以一个字节带着。
    /// </summary>
    // No file of the client names the other colours, so only the plain one stands here.
    public enum eChatTextColor : byte
    {
        White = 0,
    }
}
