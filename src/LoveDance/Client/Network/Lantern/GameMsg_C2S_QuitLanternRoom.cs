namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_C2S_QuitLanternRoom : GameMsgBase
    {
        public GameMsg_C2S_QuitLanternRoom()
            : base(GameMsgType.MSG_C2S_QuitLanternRoom)
        {
        }
    }
}
