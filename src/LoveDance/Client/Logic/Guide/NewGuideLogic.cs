using LoveDance.Client.Network;
using LoveDance.Client.Network.NewGuide;

namespace LoveDance.Client.Logic.Guide
{
    /// <summary>
    /// Keeps NewGuideData as the server reports it: the guide the player is in and the functions
    /// that are unlocked.
    /// </summary>
    public class NewGuideLogic : BaseLogic
    {
        public NewGuideLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GuideStepRes, OnGuideStepRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AllUnlockFuncdata, OnAllUnlockFuncdata);
        }

        public static NewGuideLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new NewGuideLogic(netObserver);
        }

        /// <summary>
        /// A guide other than the one the player was in starts at its first step.
        /// </summary>
        private void OnGuideStepRes(GameMsgBase msg)
        {
            GameMsg_S2C_GuideStepRes res = msg as GameMsg_S2C_GuideStepRes;
            if (res != null)
            {
                NewGuideStep guide = (NewGuideStep)res.m_CurNewGuideID;
                if (guide != NewGuideData.m_NewGuideStep)
                {
                    NewGuideData.m_NewGuideStep = guide;
                    NewGuideData.m_CurrentStep = 1;
                }
                NewGuideData.m_GuideStepComplete = res.m_IsCompleteNewGuide;
            }
        }

        private void OnAllUnlockFuncdata(GameMsgBase msg)
        {
            GameMsg_S2C_AllUnlockFuncdata res = msg as GameMsg_S2C_AllUnlockFuncdata;
            if (res != null)
            {
                for (int i = 0; i < res.m_FuncInfolist.Count; i++)
                {
                    NewGuideData.SetUnlockState(res.m_FuncInfolist[i].m_FunctionType, !res.m_FuncInfolist[i].m_IsLocked);
                }
            }
        }
    }
}
