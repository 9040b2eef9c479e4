/*
 * Tracks, per share UI, whether the server reports that a first social share is still available,
 * and holds a shared request string. The server message sets the flag for one UI, GetShareState
 * reads it with false for unknown UIs, and DestroyData forgets all flags.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Network.Share;
using System.Collections.Generic;
namespace LoveDance.Client.Logic.Share
{
	//分享ＵＩ数据管理类
    public class ShareData
    {
        //分享状态表
        public static Dictionary<ShareUIFlag, bool> m_MapShareState = new Dictionary<ShareUIFlag, bool>();
        //请求内容
        public static string ExData { set; get; }
        //更新服务器的分享状态
        public static void UpdateShareState(GameMsg_S2C_CanSocialShareFirst msg)
        {
            ShareUIFlag uiFlag = (ShareUIFlag)msg.m_nUIFlag;
            // The first message for a UI adds its entry; later messages overwrite it.
            if (!m_MapShareState.ContainsKey(uiFlag))
            {
                m_MapShareState.Add(uiFlag, false);
            }
            m_MapShareState[uiFlag] = msg.m_bCanDoFirstShare;
        }

        //得到分享状态
        public static bool GetShareState(ShareUIFlag uiFlag)
        {
            // A UI with no entry reads as false.
            foreach (KeyValuePair<ShareUIFlag, bool> item in m_MapShareState)
            {
                if (item.Key == uiFlag)
                {
                    return item.Value;
                }
            }
            return false;
        }

        //清除数据
        public static void DestroyData()
        {
            m_MapShareState.Clear();
        }
    }
}
