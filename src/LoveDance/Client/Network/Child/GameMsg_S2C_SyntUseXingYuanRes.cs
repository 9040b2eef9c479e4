namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// Asks the player whether to use the couple's wish; it carries no values (its processor reads none).
    /// </summary>
    public class GameMsg_S2C_SyntUseXingYuanRes : GameMsgBase
    {
        public GameMsg_S2C_SyntUseXingYuanRes()
            : base(GameMsgType.MSG_S2C_SyntUseXingYuanRes)
        {
        }
    }
}
