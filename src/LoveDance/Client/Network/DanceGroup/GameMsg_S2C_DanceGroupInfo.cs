namespace LoveDance.Client.Network.DanceGroup
{
    public class GameMsg_S2C_DanceGroupInfo : GameMsgBase
    {
        public GameMsg_S2C_DanceGroupInfo()
            : base(GameMsgType.MSG_S2C_DanceGroupInfo)
        {
        }
    }
}
