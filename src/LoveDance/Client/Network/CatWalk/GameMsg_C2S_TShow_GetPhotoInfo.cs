namespace LoveDance.Client.Network.CatWalk
{
    /// <summary>
    /// Asks for the T-show photos.
    /// </summary>
    public class GameMsg_C2S_TShow_GetPhotoInfo : GameMsgBase
    {
        public GameMsg_C2S_TShow_GetPhotoInfo()
            : base(GameMsgType.MSG_C2S_TShow_GetPhotoInfo)
        {
        }
    }
}
