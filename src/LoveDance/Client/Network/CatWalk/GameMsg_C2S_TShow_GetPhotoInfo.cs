namespace LoveDance.Client.Network.CatWalk
{
    public class GameMsg_C2S_TShow_GetPhotoInfo : GameMsgBase
    {
        public GameMsg_C2S_TShow_GetPhotoInfo()
            : base(GameMsgType.MSG_C2S_TShow_GetPhotoInfo)
        {
        }
    }
}
