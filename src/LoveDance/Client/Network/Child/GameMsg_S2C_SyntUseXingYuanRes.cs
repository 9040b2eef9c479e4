namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// Tells that the partner asks to use a star wish; it carries no values.
    /// </summary>
    public class GameMsg_S2C_SyntUseXingYuanRes : GameMsgBase
    {
        public GameMsg_S2C_SyntUseXingYuanRes()
            : base(GameMsgType.MSG_S2C_SyntUseXingYuanRes)
        {
        }
    }
}
