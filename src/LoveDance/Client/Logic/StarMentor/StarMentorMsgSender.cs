using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.StarMentor;

namespace LoveDance.Client.Logic.StarMentor
{
    /// <summary>
    /// The star mentor's requests to the server.
    /// </summary>
    public class StarMentorMsgSender : InstanceBase<StarMentorMsgSender>
    {
        /// <summary>
        /// Asks for the stages' brief info and waits for it; its reply takes the player into the star
        /// mentor (StarMentorSceneSwitch).
        /// </summary>
        public void EnterStarMentor()
        {
            MsgSender.SendMsg<GameMsg_C2S_SMGetParcloseBriefInfo>(GameMsgType.MSG_S2C_GetParcloseBriefInfoResult);
        }
    }
}
