namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// Asks for the star privileges (LWStarMsgSender.SendGetPrivilegeInfoReq).
    /// </summary>
    public class GameMsg_C2S_LWStar_GetPrivilegeInfo : GameMsgBase
    {
        public GameMsg_C2S_LWStar_GetPrivilegeInfo()
            : base(GameMsgType.MSG_C2S_LWStar_GetPrivilegeInfo)
        {
        }
    }
}
