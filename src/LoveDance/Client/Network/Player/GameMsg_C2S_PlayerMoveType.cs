namespace LoveDance.Client.Network.Player
{
    public class GameMsg_C2S_PlayerMoveType : GameMsgBase
    {
        public GameMsg_C2S_PlayerMoveType()
            : base(GameMsgType.MSG_C2S_PlayerMoveType)
        {
        }
    }
}
