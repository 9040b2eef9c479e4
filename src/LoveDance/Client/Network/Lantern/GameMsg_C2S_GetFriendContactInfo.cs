namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// Asks for the friends the player can call in the lantern game.
    /// </summary>
    public class GameMsg_C2S_GetFriendContactInfo : GameMsgBase
    {
        public GameMsg_C2S_GetFriendContactInfo()
            : base(GameMsgType.MSG_C2S_GetFriendContactInfo)
        {
        }
    }
}
