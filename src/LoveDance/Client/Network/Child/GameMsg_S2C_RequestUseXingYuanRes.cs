namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_RequestUseXingYuanRes : GameMsgBase
    {
        public GameMsg_S2C_RequestUseXingYuanRes()
            : base(GameMsgType.MSG_S2C_RequestUseXingYuanRes)
        {
        }
    }
}
