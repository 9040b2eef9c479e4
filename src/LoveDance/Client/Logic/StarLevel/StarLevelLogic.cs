/*
 * Keeps the static StarLevelData in step with the server. The full list replaces all records, and
 * each successful fusion, star-up or star-down reply updates one item's record, creating it if it
 * is missing. A reply with a nonzero error type leaves the data unchanged. The handlers only run
 * once RegistNetMessage has bound them to their message types.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.StarLevel;

namespace LoveDance.Client.Logic.StarLevel
{
    /// <summary>
    /// Keeps StarLevelData as the server reports it: the full list, then each fusion and star
    /// change that succeeded.
    /// </summary>
    public class StarLevelLogic : BaseLogic
    {
        public StarLevelLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        //注册网络处理
        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetAllStarLevelInfo, OnGetAllStarLevelInfo);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestFusionRes, OnRequestFusionRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestStarLevelUpRes, OnRequestStarLevelUpRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestStarLevelDownRes, OnRequestStarLevelDownRes);
        }

        public static StarLevelLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new StarLevelLogic(netObserver);
        }

        private void OnGetAllStarLevelInfo(GameMsgBase msg)
        {
            GameMsg_S2C_GetAllStarLevelInfo res = msg as GameMsg_S2C_GetAllStarLevelInfo;
            // A reply without a list leaves the kept data as it was rather than clearing it.
            if (res != null && res.m_LevelInfoList != null)
            {
                StarLevelData.SaveStarLevelInfos(res.m_LevelInfoList);
            }
        }

        // The fused amount so far is what the star-up progress counts.
        private void OnRequestFusionRes(GameMsgBase msg)
        {
            GameMsg_S2C_RequestFusionRes res = msg as GameMsg_S2C_RequestFusionRes;
            if (res != null && res.m_ErrorType == 0)
            {
                // Only the fusion count changes; the item's star level stays. An item with no
                // record yet gets a new one that holds just this count and the item id.
                StarLevelData.GetOrAddStarLevelInfo(res.m_ItemId).m_FusionCount = res.m_CurCost;
            }
        }

        private void OnRequestStarLevelUpRes(GameMsgBase msg)
        {
            GameMsg_S2C_RequestStarLevelUpRes res = msg as GameMsg_S2C_RequestStarLevelUpRes;
            if (res != null && res.m_ErrorType == 0)
            {
                // The server's current star is stored as given, not counted up locally, so a
                // repeated reply sets the same value again. The star-down reply below updates the
                // same field the same way.
                StarLevelData.GetOrAddStarLevelInfo(res.m_ItemId).m_StarLevel = res.m_CurStar;
            }
        }

        private void OnRequestStarLevelDownRes(GameMsgBase msg)
        {
            GameMsg_S2C_RequestStarLevelDownRes res = msg as GameMsg_S2C_RequestStarLevelDownRes;
            if (res != null && res.m_ErrorType == 0)
            {
                StarLevelData.GetOrAddStarLevelInfo(res.m_ItemId).m_StarLevel = res.m_CurStar;
            }
        }
    }
}
