namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// Tells that the medal can be claimed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_LWStar_NoticeCanGetMedal : GameMsgBase
    {
        public GameMsg_S2C_LWStar_NoticeCanGetMedal()
            : base(GameMsgType.MSG_S2C_LWStar_NoticeCanGetMedal)
        {
        }
    }
}
