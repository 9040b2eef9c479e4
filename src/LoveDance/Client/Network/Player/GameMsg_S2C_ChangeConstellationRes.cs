namespace LoveDance.Client.Network.Player
{
    public class GameMsg_S2C_ChangeConstellationRes : GameMsgBase
    {
        public GameMsg_S2C_ChangeConstellationRes()
            : base(GameMsgType.MSG_S2C_ChangeConstellationRes)
        {
        }
    }
}
