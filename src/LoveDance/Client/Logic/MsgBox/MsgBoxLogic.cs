/*
 * Routes the server's message-center traffic into MsgBoxData and provides broadcast helpers for
 * the message box UI. MsgBoxLogic registers two handlers on the NetMsgObserver. One takes a full
 * list reply, converts each entry and adds it; the other takes a change notification that adds,
 * changes or deletes a single entry. Both split entries by a type code, 0 for the news side and 1
 * for the Sns side, and drop any other code. MsgBoxMgr only broadcasts events, and MsgBoxInfo,
 * MsgBoxConst and TipInfo only hold data.
 */
using System;
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Logic.MsgBox
{
    /// <summary>
    /// Data holder only: every field is public and mutable, and the defaults are unread,
    /// UIFlag.none and no target or window data.
    /// </summary>
    public class MsgBoxInfo
    {
        public string m_strReserved;  // 预留

        public MsgBoxInfoType m_Type;                 // 类型

        public bool m_bRead = false;    // 是否已读
        public UIFlag m_UIFlag = UIFlag.none;
        /// <summary>
        /// Typed as System.Object, so whoever reads it must cast it back to the type that was
        /// stored.
        /// </summary>
        public System.Object m_WndData = null;

        public string m_strTxt;            // 正文

        public DateTime m_fRevTime = new DateTime();            // 收件时间

        public GameObject m_Target = null;      // 要执行的gameobject
        public string m_FunctionName = null;        // 要调用的function

        public bool m_bSingleBtn = false;		// 是否属于单按钮消息
    }

    /// <summary>
    /// 消息来源参数配置
    /// </summary>
    public class MsgBoxConst
    {
        /// <summary>
        /// 邮件上限配置
        /// </summary>
        public const int Mail_MaxNum = 100;

        /// <summary>
        /// 消息上限配置
        /// </summary>
        public const int MsgBox_MaxNum = 200;

        /// <summary>
        /// 有新邮件时 邮箱指示器上显示的文字
        /// </summary>
        public static string Function_MailNew = "MailNew";

        /// <summary>
        /// 邮箱满时 邮箱指示器上显示的文字
        /// </summary>
        public static string Function_MailFull = "MailFull";

        /// <summary>
        /// 有新任务提示
        /// </summary>
        public static string Function_QuestNew = "QuestNew";

        /// <summary>
        /// 有任务完成
        /// </summary>
        public static string Function_QuestComplete = "QuestComplete";

        /// <summary>
        /// VIP补发邮件 消息盒子中点开vip补发消息时 显示的文本
        /// </summary>
        public static string Function_MailVipReissue = "VipReissue";

        /// <summary>
        /// 点击灯笼体力消息 点击灯笼体力消耗消息消息时 显示的文本
        /// </summary>
        public static string Function_LanternVit = "LanternVit";
    }


    /// <summary>
    /// tip数据
    /// </summary>
    public class TipInfo
    {
        /// <summary>
        /// 提示信息类型
        /// </summary>
        public TipMsgType type;

        /// <summary>
        /// 对话框内容
        /// </summary>
        public string tips = string.Empty;

        /// <summary>
        /// Both are object-typed, so the code that acts on the yes or no choice must cast them to
        /// whatever was stored.
        /// </summary>
        public object paramYes;
        public object paramNo;
    }


    /// <summary>
    /// Created through CreateLogic; its handlers only run after RegistNetMessage has added them to
    /// the observer.
    /// </summary>
    public class MsgBoxLogic : BaseLogic
    {
        public MsgBoxLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {

        }

        public override void RegistNetMessage()
        {
            // The base registration runs first, so any processors the base class adds stay in
            // place alongside these two.
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.Msg_S2C_InfoCenterGetIDRes, OnMsg_InfoCenterGetIDRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.Msg_S2C_InfoCenterNotification, OnMsg_InfoCenterChange);

        }

        public static MsgBoxLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new MsgBoxLogic(netObserver);
        }



        /// <summary>
        /// A non-zero m_nError discards the whole reply. Otherwise each entry is copied into a
        /// MsgNewsInfo or MsgSnsInfo by its m_type and passed to MsgBoxData in the server's order.
        /// </summary>
        private void OnMsg_InfoCenterGetIDRes(GameMsgBase msg)
        {
            // The as-cast yields null for any other message type, and the handler then does
            // nothing.
            Network.MsgBox.GameMsg_S2C_InfoCenterGetIDRes response = msg as Network.MsgBox.GameMsg_S2C_InfoCenterGetIDRes;
            if (response != null)
            {
                if (response.m_nError != 0)
                    return;

                for (int i = 0; i < response.m_listInfos.Count; i++)
                {
                    Network.MsgBox.InfoCenterTranFull InfoCenterTranFull = response.m_listInfos[i];

                    if (InfoCenterTranFull.m_type == 0)
                    {
                        MsgBoxData.AddNewsInfo(MsgNewsInfo.CopyFromInfoCenterTranFull(InfoCenterTranFull));
                    }
                    else if (InfoCenterTranFull.m_type == 1)
                    {
                        MsgBoxData.AddSnsInfo(MsgSnsInfo.CopyFromInfoCenterTranFull(InfoCenterTranFull));
                    }
                }
            }
        }

        /// 收到消息中心有新消息
        private void OnMsg_InfoCenterChange(GameMsgBase msg)
        {
            // m_keyInfo.m_nType picks the news or Sns store, and m_nMsgType picks the action: 1
            // adds, 2 changes, 3 deletes. Any other value of either is ignored, so a notification
            // with m_nType 1 and m_nMsgType 2 calls only MsgBoxData.ChangeSnsMsg.
            Network.MsgBox.GameMsg_S2C_InfoCenterChange info = msg as Network.MsgBox.GameMsg_S2C_InfoCenterChange;
            if (info != null)
            {
                if (info.m_keyInfo.m_nType == 0)
                {
                    switch (info.m_nMsgType)
                    {
                        case 1:
                            {
                                MsgBoxData.AddNewsMsg(info.m_keyInfo);
                            }
                            break;
                        case 2:
                            {
                                MsgBoxData.ChangeNewsMsg(info.m_keyInfo);
                            }
                            break;
                        case 3:
                            {
                                MsgBoxData.DeleteNewsMsg(info.m_keyInfo);
                            }
                            break;
                    }
                }
                else if (info.m_keyInfo.m_nType == 1)
                {
                    switch (info.m_nMsgType)
                    {
                        case 1:
                            {
                                MsgBoxData.AddSnsMsg(info.m_keyInfo);
                            }
                            break;
                        case 2:
                            {
                                MsgBoxData.ChangeSnsMsg(info.m_keyInfo);
                            }
                            break;
                        case 3:
                            {
                                MsgBoxData.DeleteSnsMsg(info.m_keyInfo);
                            }
                            break;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Static helpers that only broadcast through Messenger; a listener must register with exactly
    /// the same event string and parameter types to receive them.
    /// </summary>
    public class MsgBoxMgr
    {
        /// <summary>
        /// 通知消息盒子刷新消息数量
        /// </summary>
        /// <param name="count"></param>
        public static void NoticeMsgBox(int count)
        {
            // The count is sent as the single int argument of the MsgBox_NoticeMsgBox event.
            Messenger<int>.Broadcast("MsgBox_NoticeMsgBox", count);
        }

        /// <summary>
        /// 刷新默认消息数量
        /// </summary>
        public static void RefreshNormal()
        {
            Messenger.Broadcast("MsgBoxNormalCountChange");
        }
    }
}
