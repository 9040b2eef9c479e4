/*
 * Stores medal infos from the server's medal message in MedalData, keyed by medal id. A later info
 * with the same id replaces the earlier one.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.Medal;

namespace LoveDance.Client.Logic.Medal
{
    public class MedalLogic : BaseLogic
    {
        public MedalLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        //注册网络处理
        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            // The only handler added on top of the base registration.
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GET_MEDALINFO, OnGetMedalInfo);
        }

        public static MedalLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new MedalLogic(netObserver);
        }

        //勋章信息
        private void OnGetMedalInfo(GameMsgBase msg)
        {
            // Other message types cast to null and are ignored.
            GameMsg_S2C_GetMedalInfo res = msg as GameMsg_S2C_GetMedalInfo;
            if (res != null)
            {
                MedalData.SaveMedalInfos(res.m_listInfos);
            }
        }
    }
}
