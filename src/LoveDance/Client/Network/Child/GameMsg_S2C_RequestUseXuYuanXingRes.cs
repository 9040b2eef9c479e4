namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_RequestUseXuYuanXingRes : GameMsgBase
    {
        public GameMsg_S2C_RequestUseXuYuanXingRes()
            : base(GameMsgType.MSG_S2C_RequestUseXuYuanXingRes)
        {
        }
    }
}
