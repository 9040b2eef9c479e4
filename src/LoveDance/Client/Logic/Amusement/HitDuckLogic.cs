/*
 * Registers one handler on the shared NetMsgObserver for the hit-duck stage message and copies its
 * stage into the static AmusementData.s_byteStage. RegistNetMessage must run before that message
 * arrives, or the stage is missed.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.HitDuck;

namespace LoveDance.Client.Logic.Amusement
{
    /// <summary>
    /// Keeps the server's hit-duck stage in AmusementData.s_byteStage, where the hit-duck match
    /// reads it as it wakes.
    /// </summary>
    public class HitDuckLogic : BaseLogic
    {
        public HitDuckLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static HitDuckLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new HitDuckLogic(netObserver);
        }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_HitDuck_StageInfo, OnGetStageInfo);
        }

        private void OnGetStageInfo(GameMsgBase msg)
        {
            GameMsg_S2C_HitDuck_StageInfo res = msg as GameMsg_S2C_HitDuck_StageInfo;
            // A message of another type cast here gives null and is ignored, leaving the stored
            // stage unchanged.
            if (res != null)
            {
                AmusementData.s_byteStage = res.m_StageInfo;
            }
        }
    }
}
