/*
 * Hooks two server messages to TitleData once RegistNetMessage has run. A successful title change
 * sets the worn title, and a title sync sets or ends that title's remaining time. Other message
 * types, and change results with a nonzero error code, leave TitleData untouched.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.Player;

namespace LoveDance.Client.Logic.Title
{
    /// <summary>
    /// Keeps TitleData as the server reports it: each title change that succeeded and the worn
    /// title's remaining time.
    /// </summary>
    public class TitleLogic : BaseLogic
    {
        public TitleLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeTitleResult, OnChangeTitleResult);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncTitleInfo, OnSyncTitleInfo);
        }

        public static TitleLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new TitleLogic(netObserver);
        }

        private void OnChangeTitleResult(GameMsgBase msg)
        {
            GameMsg_S2C_ChangeTitleResult res = msg as GameMsg_S2C_ChangeTitleResult;
            // Any nonzero m_ErrorCode counts as failure, and the previously worn title stays
            // current.
            if (res != null && res.m_ErrorCode == 0)
            {
                TitleData.ChangeTitle(res.m_TitleID);
            }
        }

        private void OnSyncTitleInfo(GameMsgBase msg)
        {
            GameMsg_S2C_SyncTitleInfo res = msg as GameMsg_S2C_SyncTitleInfo;
            if (res != null)
            {
                // The sync names no title and applies to whatever TitleData holds as current. Its
                // time only lands if a successful change result came before it; otherwise it is
                // dropped.
                TitleData.SyncCurrentTitleTime(res.m_nDurationTime);
            }
        }
    }
}
