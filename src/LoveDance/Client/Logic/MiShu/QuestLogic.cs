/*
 * Routes six server messages about quests into the static quest stores. RegistNetMessage binds
 * each message type to one handler. Each handler casts the incoming message to its own type and,
 * when the cast succeeds, passes one field to QuestData or FresherQuestData. The handlers keep no
 * state of their own: everything they receive lands in those shared stores, where windows read it.
 * The processors are added to the observer only in RegistNetMessage, so the instance from
 * CreateLogic handles nothing until that call.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.MiShu;

namespace LoveDance.Client.Logic.MiShu
{
    /// <summary>
    /// Keeps QuestData as the server reports it: quest states, newly pushed quests and quests
    /// waiting for their reward to be taken. A reward result names no quest; the windows ask for
    /// the states again after it. The fresher quests go to FresherQuestData the same way.
    /// </summary>
    public class QuestLogic : BaseLogic
    {
        public QuestLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        //注册网络处理
        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            // Each processor is keyed by message type on the shared observer. The type given here
            // must match the class its handler casts to. Otherwise the handler's as-cast yields
            // null and the message is dropped without any error.
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetQuestStateRes, OnGetQuestStateRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PushNewQuest, OnPushNewQuest);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UnRewardQuest, OnUnRewardQuest);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendFresherQuest, OnSendFresherQuest);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UnRewardFresherQuest, OnUnRewardFresherQuest);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetFresherQuestRewardSuc, OnGetFresherQuestRewardSuc);
        }

        public static QuestLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new QuestLogic(netObserver);
        }

        private void OnGetQuestStateRes(GameMsgBase msg)
        {
            // The as-cast returns null instead of throwing when the message is some other type, so
            // a wrong registration is ignored rather than crashing.
            GameMsg_S2C_GetQuestStateRes res = msg as GameMsg_S2C_GetQuestStateRes;
            if (res != null)
            {
                // The server's state list goes to QuestData as one batch; nothing here looks at
                // single quests.
                QuestData.SetQuestStates(res.m_QuestState);
            }
        }

        private void OnPushNewQuest(GameMsgBase msg)
        {
            GameMsg_S2C_PushNewQuest res = msg as GameMsg_S2C_PushNewQuest;
            if (res != null)
            {
                QuestData.AddPushQuests(res.m_PushQuestList);
            }
        }

        private void OnUnRewardQuest(GameMsgBase msg)
        {
            GameMsg_S2C_UnRewardQuest res = msg as GameMsg_S2C_UnRewardQuest;
            if (res != null)
            {
                QuestData.SetUnRewardQuests(res.idList);
            }
        }

        private void OnSendFresherQuest(GameMsgBase msg)
        {
            GameMsg_S2C_SendFresherQuest res = msg as GameMsg_S2C_SendFresherQuest;
            if (res != null)
            {
                // Only the open flag is taken from this message.
                FresherQuestData.m_bIsOpen = res.m_bIsOpen;
            }
        }

        private void OnUnRewardFresherQuest(GameMsgBase msg)
        {
            GameMsg_S2C_UnRewardFresherQuest res = msg as GameMsg_S2C_UnRewardFresherQuest;
            if (res != null)
            {
                FresherQuestData.SetUnAwardQuests(res.m_QuestIDs);
            }
        }

        private void OnGetFresherQuestRewardSuc(GameMsgBase msg)
        {
            GameMsg_S2C_GetFresherQuestRewardSuc res = msg as GameMsg_S2C_GetFresherQuestRewardSuc;
            if (res != null)
            {
                // Normal quests get a reward result that names no quest. This result carries the
                // rewarded quest's id, and only that id is passed on.
                FresherQuestData.OnQuestRewarded(res.m_nQuestID);
            }
        }
    }
}
