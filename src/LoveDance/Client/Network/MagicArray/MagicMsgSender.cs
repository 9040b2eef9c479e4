/*
 * Builds the magic array window's requests and passes each to NetworkMgr.SendMsg at once; it keeps
 * no state, so its methods may be called in any order.
 */
namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// Sends the magic array window's requests.
    /// </summary>
    public static class MagicMsgSender
    {
        public static void SendGetMagicArrayConfigReq()
        {
            // Carries no fields; its answer is decoded by GameMsg_S2C_SyncMagicArrayConfig.
            NetworkMgr.SendMsg(new GameMsg_C2S_RequestMagicArrayConfig());
        }

        /// <summary>
        /// Both arguments are copied into the message unchanged; the result comes back as
        /// GameMsg_S2C_RequestCallMagicArrayRes.
        /// </summary>
        public static void SendCallMagicArrayReq(ushort index, byte callType)
        {
            GameMsg_C2S_RequestCallMagicArray msg = new GameMsg_C2S_RequestCallMagicArray();
            msg.m_nIndex = index;
            msg.m_nCallType = callType;
            NetworkMgr.SendMsg(msg);
        }

        /// <summary>
        /// The answer is decoded by GameMsg_S2C_GetLuckyStarInfoRes.
        /// </summary>
        public static void SendGetLuckyInfoReq(ushort index)
        {
            GameMsg_C2S_GetLuckyStarInfo msg = new GameMsg_C2S_GetLuckyStarInfo();
            msg.m_nIndex = index;
            NetworkMgr.SendMsg(msg);
        }
    }
}
