namespace LoveDance.Client.Network.Room
{
    public class GameMsg_C2S_ChangeMusicInfo : GameMsgBase
    {
        public GameMsg_C2S_ChangeMusicInfo()
            : base(GameMsgType.MSG_C2S_ChangeMusicInfo)
        {
        }
    }
}
