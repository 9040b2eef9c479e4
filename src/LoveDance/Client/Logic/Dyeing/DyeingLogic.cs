/*
 * Registers one handler, for the dyed-cloth data reply, and passes the reply's cloth infos and
 * plan map to DyeingData.SaveDyedClothData. The handler is attached only once RegistNetMessage
 * runs.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.Dyeing;

namespace LoveDance.Client.Logic.Dyeing
{
    /// <summary>
    /// Keeps DyeingData as the server reports it: the dyed clothes and the dye plans.
    /// </summary>
    public class DyeingLogic : BaseLogic
    {
        public DyeingLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DyedClothDataRes, OnDyedClothDataRes);
        }

        public static DyeingLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new DyeingLogic(netObserver);
        }

        private void OnDyedClothDataRes(GameMsgBase msg)
        {
            GameMsg_S2C_DyedClothDataRes res = msg as GameMsg_S2C_DyedClothDataRes;
            if (res != null)
            {
                // Both parts go in one call, so a single reply resets the colours and the plans
                // together; a null part leaves that store empty.
                DyeingData.SaveDyedClothData(res.DyeingClothInfos, res.m_nDyePlan);
            }
        }
    }
}
