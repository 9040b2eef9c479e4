/*
 * Holds the state of a wedding room on entry and fills nothing in itself.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.Wedding
{
    /// <summary>
    /// 进入婚礼房间时的整个房间信息
    /// 首次提交中没有携带婚礼房间的消息，所以这里没有解码
    /// </summary>
    public class WeddingRoomWholeInfo
    {
        public uint m_nRoomID;
        public string m_strRoomName = string.Empty;
        public uint m_nGroomID;
        public uint m_nBrideID;
        public bool m_bHasPwd;
        public string m_strRoomPwd = string.Empty;
        public bool m_bIsHost;

        /// <summary>
        /// 婚礼种类（EWeddingType）
        /// </summary>
        public byte m_nWeddingType;
        public float m_nWeddingTimeRemain;
        public uint m_nPairID;
        /// <summary>
        /// Starts as an empty list, not null, so code walking the guests needs no null check before
        /// a room is filled in.
        /// </summary>
        public List<WeddingRoomPlayer> m_GuestList = new List<WeddingRoomPlayer>();
    }
}
