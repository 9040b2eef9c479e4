/*
 * Builds the four client-to-server messages of a two-player amusement interaction and hands each
 * straight to NetworkMgr.SendMsg. It keeps no state, so the order of invite, answer, start and end
 * rests on the callers and the server.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Amusement;

namespace LoveDance.Client.Logic.Amusement
{
    /// <summary>
    /// 游乐园双人交互的请求：选动作邀请对方、对方是否同意、走到对方身边后开始、结束
    /// </summary>
    public static class AmusementMsgSender
    {
        /// <summary>
        /// 向一个玩家发起一个交互动作
        /// </summary>
        public static void SendChooseInteractActionReq(uint roleId, byte actionId)
        {
            GameMsg_C2S_ChooseInteractAction msg = new GameMsg_C2S_ChooseInteractAction();
            msg.m_nRoleId = roleId;
            msg.m_nActionId = actionId;
            NetworkMgr.SendMsg(msg);
        }

        /// <summary>
        /// 被邀请方回复是否同意，同时告诉服务器自己的交互状态和动作名
        /// </summary>
        public static void SendAgreeInteractRequestReq(EInteractPlayerUIStatus status, bool isAgree, string actionName)
        {
            GameMsg_C2S_AgreeInteractRequest msg = new GameMsg_C2S_AgreeInteractRequest();
            // The UI status enum is narrowed to a single byte for the message.
            msg.m_nPlayerStatus = (byte)status;
            msg.m_IsAgree = isAgree;
            msg.m_strActionName = actionName;
            NetworkMgr.SendMsg(msg);
        }

        /// <summary>
        /// 邀请方走到对方身边后请求开始交互
        /// </summary>
        public static void SendStartInteractRequestMsg(byte actionId)
        {
            GameMsg_C2S_StartInteractRequest msg = new GameMsg_C2S_StartInteractRequest();
            msg.m_nActionId = actionId;
            NetworkMgr.SendMsg(msg);
        }

        /// <summary>
        /// 结束（或放弃等待）交互
        /// </summary>
        public static void SendEndInteractRequestMsg()
        {
            // The end request sets no fields, so it names no partner or action, and the same call
            // serves both ending and giving up the wait.
            NetworkMgr.SendMsg(new GameMsg_C2S_EndInteractRequest());
        }
    }
}
