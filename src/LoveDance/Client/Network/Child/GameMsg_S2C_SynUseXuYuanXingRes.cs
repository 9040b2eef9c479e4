namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// Tells that the partner asks to use a wishing star; it carries no values.
    /// </summary>
    public class GameMsg_S2C_SynUseXuYuanXingRes : GameMsgBase
    {
        public GameMsg_S2C_SynUseXuYuanXingRes()
            : base(GameMsgType.MSG_S2C_SynUseXuYuanXingRes)
        {
        }
    }
}
