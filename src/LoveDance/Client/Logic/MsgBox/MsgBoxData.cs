/*
 * Holds the message box's content in static fields and keeps the unread notice in step with it.
 * Normal messages are built locally by AddMsg and kept in a capped list. News and social items
 * arrive only as keys, stored by ID, and each add sends the server a request for that ID's
 * content. Every change ends in CountChanged, which recounts unread items across all three stores
 * and tells MsgBoxMgr to refresh its notice and normal list.
 */
using System;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MsgBox;

namespace LoveDance.Client.Logic.MsgBox
{
    /// <summary>
    /// 消息盒的内容：游戏内的普通消息，和信息中心的新闻、社交两类消息。
    /// 信息中心推来的只有消息的键，内容按ID向服务器要。
    /// </summary>
    public static class MsgBoxData
    {
        /// <summary>
        /// Kept in arrival order: AddMsg appends at the end and trims from index 0.
        /// </summary>
        private static List<MsgBoxInfo> s_NormalMsgs = new List<MsgBoxInfo>();
        /// <summary>
        /// Keyed by message ID, so a second key with the same ID replaces the first instead of
        /// adding a duplicate. The social dictionary below works the same way.
        /// </summary>
        private static Dictionary<uint, MsgKeyInfo> s_NewsKeys = new Dictionary<uint, MsgKeyInfo>();
        private static Dictionary<uint, MsgKeyInfo> s_SnsKeys = new Dictionary<uint, MsgKeyInfo>();

        /// <summary>
        /// 未读的消息数（普通、新闻、社交）
        /// </summary>
        public static int NewCountAll
        {
            get
            {
                // Counted by walking all three stores on every read rather than keeping a running
                // total, so the value always follows the current read flags.
                int count = 0;
                for (int i = 0; i < s_NormalMsgs.Count; i++)
                {
                    if (!s_NormalMsgs[i].m_bRead)
                    {
                        count++;
                    }
                }
                foreach (MsgKeyInfo key in s_NewsKeys.Values)
                {
                    if (!key.m_hasRead)
                    {
                        count++;
                    }
                }
                foreach (MsgKeyInfo key in s_SnsKeys.Values)
                {
                    if (!key.m_hasRead)
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// 加一条普通消息，点开时打开uiFlag的界面；超过上限时丢掉最早的
        /// </summary>
        public static void AddMsg(MsgBoxInfoType type, UIFlag uiFlag, object wndData, string content)
        {
            MsgBoxInfo info = new MsgBoxInfo();
            info.m_Type = type;
            info.m_UIFlag = uiFlag;
            info.m_WndData = wndData;
            info.m_strTxt = content;
            info.m_fRevTime = DateTime.Now;
            s_NormalMsgs.Add(info);
            // The check runs after the add, so the list never exceeds MsgBox_MaxNum. For example,
            // with a cap of 2 and three adds, the first message is dropped and the last two
            // remain.
            if (s_NormalMsgs.Count > MsgBoxConst.MsgBox_MaxNum)
            {
                s_NormalMsgs.RemoveAt(0);
            }
            CountChanged();
        }

        // No window in this source shows a message's content, so what the server sends is not kept.
        public static void AddNewsInfo(MsgNewsInfo info)
        {
        }

        public static void AddSnsInfo(MsgSnsInfo info)
        {
        }

        public static void AddNewsMsg(MsgKeyInfo key)
        {
            // Indexer assignment overwrites an existing entry, which is what lets ChangeNewsMsg
            // reuse this method.
            s_NewsKeys[key.m_nID] = key;
            RequestInfo(key.m_nID);
            CountChanged();
        }

        /// <summary>
        /// 消息有更新：重新要它的内容
        /// </summary>
        public static void ChangeNewsMsg(MsgKeyInfo key)
        {
            AddNewsMsg(key);
        }

        public static void DeleteNewsMsg(MsgKeyInfo key)
        {
            // Removing an ID that is not stored does nothing, but the notice is still refreshed.
            s_NewsKeys.Remove(key.m_nID);
            CountChanged();
        }

        public static void AddSnsMsg(MsgKeyInfo key)
        {
            s_SnsKeys[key.m_nID] = key;
            RequestInfo(key.m_nID);
            CountChanged();
        }

        public static void ChangeSnsMsg(MsgKeyInfo key)
        {
            AddSnsMsg(key);
        }

        public static void DeleteSnsMsg(MsgKeyInfo key)
        {
            s_SnsKeys.Remove(key.m_nID);
            CountChanged();
        }

        private static void RequestInfo(uint id)
        {
            // Sends one request per key, with a list holding just that ID.
            GameMsg_C2S_InfoCenterGetIDRes msg = new GameMsg_C2S_InfoCenterGetIDRes();
            msg.m_listIDs.Add(id);
            NetworkMgr.SendMsg(msg);
        }

        private static void CountChanged()
        {
            // NewCountAll is recomputed here, after the store has changed, so the notice reflects
            // the new state.
            MsgBoxMgr.NoticeMsgBox(NewCountAll);
            MsgBoxMgr.RefreshNormal();
        }
    }
}
