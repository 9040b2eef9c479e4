namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_SynAcceptUseXingYuanRes : GameMsgBase
    {
        public GameMsg_S2C_SynAcceptUseXingYuanRes()
            : base(GameMsgType.MSG_S2C_SynAcceptUseXingYuanRes)
        {
        }
    }
}
