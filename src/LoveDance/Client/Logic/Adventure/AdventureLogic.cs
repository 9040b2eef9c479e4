/*
 * Copies the results of four adventure server responses into static adventure data holders.
 * RegistNetMessage registers one handler per response type with the shared NetObserver. Each
 * handler casts the incoming message, returns without effect if it is not the expected type, and
 * then writes fields into AdventureData, AdventureActivityData, AdventureQuestData or
 * AdventureRewardData. Because those holders are static, the latest response of each kind replaces
 * what earlier ones wrote, whichever AdventureLogic instance received it.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.Adventure;

namespace LoveDance.Client.Logic.Adventure
{
    public class AdventureLogic : BaseLogic
    {
        public AdventureLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static AdventureLogic CreateLogic(NetMsgObserver NetObserver)
        {
            return new AdventureLogic(NetObserver);
        }

        public override void RegistNetMessage()
        {
            // Keeps whatever the base class registers before the four adventure handlers are
            // added.
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Adventure_RequestConfigRes, OnGetAdventureConfig);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Adventure_RequestPlayerInfoRes, OnGetPlayerInfo);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Adventure_RequestQuestInfoRes, OnGetQuestInfo);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Adventure_RequestRewardInfoRes, OnGetRewardInfo);
        }

        void OnGetAdventureConfig(GameMsgBase msg)
        {
            GameMsg_S2C_Adventure_RequestConfigRes res = msg as GameMsg_S2C_Adventure_RequestConfigRes;
            if (null == res)
                return;

            AdventureData.m_bIsOpen = res.m_bIsOpen;
            AdventureData.m_bIsQuestOpen = res.m_bIsQuestOpen;
            AdventureData.m_WeeklyEndTime = res.m_nWeeklyEndTime;
            AdventureActivityData.Serialize(res.m_AdventureActivityInfo);
            AdventureQuestData.Serialize(res.m_AdventureQuestInfos);
            // AdventureRewardData.Serialize also sets AdventureData.MaxLevel to the number of
            // reward entries, so this config response decides the maximum level.
            AdventureRewardData.Serialize(res.m_AdventureRewardtInfos);
        }

        void OnGetPlayerInfo(GameMsgBase msg)
        {
            GameMsg_S2C_Adventure_RequestPlayerInfoRes res = msg as GameMsg_S2C_Adventure_RequestPlayerInfoRes;
            if (null == res)
                return;

            AdventureData.Serialize(res.m_nPlayerInfo);
        }

        void OnGetQuestInfo(GameMsgBase msg)
        {
            GameMsg_S2C_Adventure_RequestQuestInfoRes res = msg as GameMsg_S2C_Adventure_RequestQuestInfoRes;
            if (null == res)
                return;

            AdventureQuestData.RefreshQuestsState(res.m_AdventureQuestInfos);
        }

        void OnGetRewardInfo(GameMsgBase msg)
        {
            GameMsg_S2C_Adventure_RequestRewardInfoRes res = msg as GameMsg_S2C_Adventure_RequestRewardInfoRes;
            if (null == res)
                return;

            // Assigns the message's list reference directly, so later changes to that list object
            // show up in AdventureRewardData.
            AdventureRewardData.m_PlayerRewardInfos = res.m_AdventureRewardInfos;
        }
    }
}
