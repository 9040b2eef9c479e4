namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_C2S_GetFriendContactInfo : GameMsgBase
    {
        public GameMsg_C2S_GetFriendContactInfo()
            : base(GameMsgType.MSG_C2S_GetFriendContactInfo)
        {
        }
    }
}
