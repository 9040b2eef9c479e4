/*
 * Queues reward windows per UI flag and shows them later, at most one per flag per pass. RegistUI
 * stores each request as a QueueInfo, and ShowUI, polled against the frame count, takes the oldest
 * entry for each flag whose window is neither caching nor showing and either adds it to the
 * message box through MsgBoxData or shows the window directly. The queue map is static, so all
 * callers share it.
 */
using System.Collections.Generic;
using LoveDance.Client.Network.VIP;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.MsgBox;

namespace LoveDance.Client.Logic.Reward
{
    public class QueueInfo
    {
        public object m_ObjData;
        public bool m_IsAddToBox;
        public MsgBoxInfoType m_BoxMsgType;
        public string m_ContentInBox = string.Empty;
        public FunctionType m_FunctionType;
    }

    public class ShowRewardMgr
    {
        public ShowRewardMgr()
        {
        }

        /// <summary>
        /// Each list is kept newest-first: entries are inserted near the front and taken from the
        /// end.
        /// </summary>
        private static Dictionary<UIFlag, List<QueueInfo>> m_UICacheMap = new Dictionary<UIFlag, List<QueueInfo>>();

        public static void RegistUI(UIFlag uiflag, FunctionType functionType, object wndData, bool addtoMsgBox, MsgBoxInfoType boxInfoType, string content)
        {
            if (!m_UICacheMap.ContainsKey(uiflag))
            {
                m_UICacheMap.Add(uiflag, new List<QueueInfo>());
            }
            QueueInfo queueInfo = new QueueInfo();
            queueInfo.m_ObjData = wndData;
            queueInfo.m_IsAddToBox = addtoMsgBox;
            queueInfo.m_BoxMsgType = boxInfoType;
            queueInfo.m_ContentInBox = content;
            queueInfo.m_FunctionType = functionType;
            List<QueueInfo> queueInfoList = m_UICacheMap[uiflag];
            bool bPushed = false;
            // A new entry goes just before the first queued entry with the same function type,
            // otherwise at the front, so same-type entries stay together. With [B(f2), A(f1)]
            // queued, adding C(f1) gives [B, C, A], and the display order is A, C, B.
            for (int i = 0; i < queueInfoList.Count; i++)
            {
                if (queueInfoList[i].m_FunctionType == functionType)
                {
                    queueInfoList.Insert(i, queueInfo);
                    bPushed = true;
                    break;
                }
            }
            if(!bPushed)
                queueInfoList.Insert(0, queueInfo);
        }

        public static void ShowUI(float elapsedTime)
        {
            // Does work only every tenth frame, and with one window per flag per pass, a queue of
            // three for one flag needs at least three such passes.
            if (UnityEngine.Time.frameCount % 10 == 0)
            {
                if (m_UICacheMap.Count > 0)
                {
                    List<UIFlag> FlagList = new List<UIFlag>();
                    foreach (UIFlag uiflag in m_UICacheMap.Keys)
                    {
                        List<QueueInfo> queueInfoList = m_UICacheMap[uiflag];
                        int count = queueInfoList.Count;
                        if (count > 0 && !CommonLogicData.UnityLogic.IsUICaching(uiflag) && !CommonLogicData.UnityLogic.IsUIShowing(uiflag))
                        {
                            QueueInfo item = queueInfoList[count - 1];
                            if (item.m_IsAddToBox)
                            {
                                MsgBoxData.AddMsg(item.m_BoxMsgType, uiflag, item.m_ObjData, item.m_ContentInBox);
                            }
                            else
                            {
                                CommonLogicData.UnityLogic.ShowUISync(uiflag, item.m_ObjData);
                            }
                            queueInfoList.Remove(item);

                            if (queueInfoList.Count == 0)
                            {
                                // Emptied flags are collected here and removed after the loop,
                                // because removing keys from the dictionary while enumerating its
                                // Keys would throw.
                                FlagList.Add(uiflag);
                            }
                        }
                    }
                    for (int i = 0; i < FlagList.Count; i++)
                    {
                        UIFlag uiflag = FlagList[i];
                        if (m_UICacheMap.ContainsKey(uiflag) && m_UICacheMap[uiflag].Count == 0)
                        {
                            m_UICacheMap.Remove(uiflag);
                        }
                    }
                }
            }
        }
    }
}
