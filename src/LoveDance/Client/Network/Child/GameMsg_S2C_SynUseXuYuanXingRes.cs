namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// Asks the player whether to use the couple's wishing star; it carries no values (its processor reads none).
    /// </summary>
    public class GameMsg_S2C_SynUseXuYuanXingRes : GameMsgBase
    {
        public GameMsg_S2C_SynUseXuYuanXingRes()
            : base(GameMsgType.MSG_S2C_SynUseXuYuanXingRes)
        {
        }
    }
}
