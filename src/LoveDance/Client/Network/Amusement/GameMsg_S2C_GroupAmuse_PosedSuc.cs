namespace LoveDance.Client.Network.Amusement
{
    public class GameMsg_S2C_GroupAmuse_PosedSuc : GameMsgBase
    {
        public GameMsg_S2C_GroupAmuse_PosedSuc()
            : base(GameMsgType.MSG_S2C_GroupAmuse_PosedSuc)
        {
        }
    }
}
