/*
 * Sends no body: doEncode is not overridden, so only the message type goes out.
 */
namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// Takes today's medals (LWStarMsgSender.SendGetMedalReq).
    /// </summary>
    public class GameMsg_C2S_LWStar_GetMedal : GameMsgBase
    {
        public GameMsg_C2S_LWStar_GetMedal()
            : base(GameMsgType.MSG_C2S_LWStar_GetMedal)
        {
        }
    }
}
