/*
 * Turns server messages about children into updates of shared static stores (ChildData,
 * ChildExploreData, CommonLogicData.UnityLogic, PlayerSetting), into tip boxes, or into CG scene
 * switches. RegistNetMessage must run first so NetObserver routes each message type to its
 * handler. Each handler casts the message to its concrete type and does nothing when the cast
 * gives null. A result byte of 0 means success; any other code is appended to a tips key prefix,
 * and the looked-up text is shown. The two wish flows (XuYuanXing and XingYuan) share one shape:
 * the partner's sync message opens a yes/no box, the answer goes back through MsgSender, and the
 * requester gets an accept sync that plays the CG or shows a refusal.
 */
using System;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Logic.Couple;
using LoveDance.Client.Logic.MsgBox;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Logic.Scene;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.ChildExplore;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Child;

namespace LoveDance.Client.Logic.Child
{
    public class ChildLogic : BaseLogic
    {

        /// <summary>
        /// Only hands the observer to BaseLogic; no handler is routed until RegistNetMessage is
        /// called.
        /// </summary>
        public ChildLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { 
        }

        //注册网络消息
        public override void RegistNetMessage()
        {
            // Runs BaseLogic's own registration before the child handlers are added on the same
            // observer.
            base.RegistNetMessage();
            //小孩
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetHomeInfoRes, OnGetHomeInfoRes);//存储小孩
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestOutOrNotRes, OnRequestOutOrNotRes);//帶出、回到住所
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SynChildAttrInfo, OnSynChildAttrInfo);
            // The next four registrations form the XuYuanXing flow: the requester's own result,
            // the partner's prompt, the answering side's confirmation, and the requester's accept
            // notice.
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestUseXuYuanXingRes, OnRequestUseXuYuanXingRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SynUseXuYuanXingRes, OnSynUseXuYuanXingRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ReceiveUseXuYuanXingRes, OnReceiveUseXYXRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SynAcceptUseXuYuanXingRes, OnSynAcceptUseXYXRes);

            // The XingYuan flow repeats the same four-message shape with its own message types and
            // handlers.
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestUseXingYuanRes, OnRequestUseXingyuanRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyntUseXingYuanRes, OnSynUseXingYuanRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ReceiveUseXingYuanRes, OnReceiveUseXingYuanRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SynAcceptUseXingYuanRes, OnSynAcceptUseXingYuanRes);

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendAwayChildRes, OnSendAwayChildRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChildDressUpRes, OnChildDressUpRes);

            //离婚同步
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestDivorceSuc, OnRefreshCoupleState);  //请求对方离婚
            // The request-divorce and notified-divorce messages share one handler, so both
            // partners drop their local child data.
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyDivorced, OnRefreshCoupleState);  //通知被离婚
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SynDivorced, OnBeSeparated);  //离婚后，对方的小孩就被抱走了


            //修改小孩名字由主界面修改
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeChildNameRes, OnChangeChildNameRes);
            //获得小孩配置
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChildConfig, OnGetChildConfig);
            //请求成长
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshChildGrowUpInfo, OnRefreshChildGrowUpInfo);
            //升级
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChildLevelUp, OnChildLevelUp);
            //更换称号
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChildEquipTitleRes, OnChildEuqipTitle);

            //使用房间道具
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UseInterActRes, OnUseInterActRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncUseInterActRes, OnSyncUseInterActRes);
            //几率探险
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetChildExploreInfo, GetChildExploreInfo);
            // All exploration handlers below write into ChildExploreData; request, speed-up and
            // cancel failures show a tip keyed by their error code.
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestExploreTaskRes, ExploreTaskRes);
            
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CompleteExploreTask, OnCompleteRefresh);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestSpeedUpRes, SpeedUpRes);  //加速
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CancelExplorRes, CancelExplorRes);  //取消
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetExploreReward, ExploreReward);  //领取奖励
        }

        /// <summary>
        /// 恩爱结束 清除小孩数据
        /// </summary>
        /// <param name="Msg"></param>
        private void OnRefreshCoupleState(GameMsgBase Msg)
        {
            // The message is not read; any divorce message clears all child data at once.
            ChildData.ClearChildData();
        }



        /// <summary>
        /// 对方解除恩爱后 Notify自己随行小孩带走
        /// </summary>
        /// <param name="Msg"></param>
        private void OnBeSeparated(GameMsgBase Msg)
        {
            GameMsg_S2C_SynDivorced rec = Msg as GameMsg_S2C_SynDivorced;
            // A message of another type casts to null and is ignored, the same guard every handler
            // here uses.
            if (rec != null)
            {
                //同步对方小孩数据 否则请求对方家园时，又刷新出来
                CommonLogicData.UnityLogic.RemoveChildByDivorced(rec.m_RoleID);
            }
        }
        /// <summary>
        /// 换装返回
        /// </summary>
        /// <param name="Msg"></param>
        private void OnChildDressUpRes(GameMsgBase Msg)
        {
            GameMsg_S2C_ChildDressUpRes rec = Msg as GameMsg_S2C_ChildDressUpRes;
            if (rec != null)
            {
                // Only a code of 0 refreshes the attributes; a failed dress-up leaves ChildData
                // untouched.
                if (rec.m_requestRes == (byte)0)
                {//0 成功 其他失败
                    ChildData.RefreshChildAttr(rec.m_RefreshAttr);
                }
                else
                {
                    // The error code picks the tip text, e.g. code 3 looks up
                    // "ChildDressUpError_3".
                    string tips = SystemTips.GetTipsContent("ChildDressUpError_" + rec.m_requestRes.ToString());
                    TipsBoxControl.ShowOKTipsBox(tips, null);
                }
            }
        }

        /// <summary>
        /// 同步小孩属性
        /// </summary>
        /// <param name="Msg"></param>
        private void OnSynChildAttrInfo(GameMsgBase Msg)
        {
            GameMsg_S2C_SynChildAttrInfo rec = Msg as GameMsg_S2C_SynChildAttrInfo;
            if (rec != null)
            {
                //统一刷新小孩属性
                ChildData.SynRefreshChildAtte(rec.m_RefreshAttr);

                if (rec.m_SynType == ((byte)2))
                { //带出小孩

                    // The same refreshed attributes also update the child shown in the scene.
                    CommonLogicData.UnityLogic.ChangeOutChild(rec.m_RefreshAttr);

                }
                else if (rec.m_SynType == ((byte)5))
                { //别人送小孩

                    ChildData.AddNewChild(rec.m_RefreshAttr);
                    // Adding a gifted child raises the ChildHasNew setting; nothing in this class
                    // clears it again.
                    PlayerSetting.ChildHasNew = true;
                }
            }
        }

        /// <summary>
        /// 送走小孩返回
        /// </summary>
        /// <param name="Msg"></param>
        private void OnSendAwayChildRes(GameMsgBase Msg)
        {
            GameMsg_S2C_SendAwayChildRes rec = Msg as GameMsg_S2C_SendAwayChildRes;
            if (rec != null)
            {
                if (rec.m_requestRes == (byte)0)
                {
                    //0 成功
                    if (rec.m_RoleID == CommonLogicData.MainPlayerID)
                    {//主角送小孩
                        SceneSwitchMgr.TrySwitch(new ChildCGSceneSwitch(CGType.SongZou));
                    }
                    else
                    {
                        string tipsContent = SystemTips.GetTipsContent
                            ("MsgBox_ChildSendAway", CoupleData.CoupleName, rec.m_ChildName);
                        MsgBoxData.AddMsg(MsgBoxInfoType.MsgBoxInfo, UIFlag.ui_childhome, null, tipsContent);
                    }
                    // The child is deleted in both success cases, after the scene switch is
                    // requested or the box is queued.
                    ChildData.DeletChildInfo(rec.m_ChildID);
                }
                else
                {
                    // A failed send-away shows text keyed by code, e.g. code 2 gives
                    // "SendAwayChild_Error_2", and keeps the child.
                    TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("SendAwayChild_Error_" + rec.m_requestRes.ToString()), null);
                    
                }
            }
        }

        /// <summary>
        /// Requester side of the XingYuan flow: reports the partner's answer after the request was
        /// forwarded.
        /// </summary>
        private void OnSynAcceptUseXingYuanRes(GameMsgBase Msg)
        {
            GameMsg_S2C_SynAcceptUseXingYuanRes rec = Msg as GameMsg_S2C_SynAcceptUseXingYuanRes;
            if (rec != null)
            {
                if (rec.m_Error == 0)
                {
                    // With no error, acceptance plays the XinYuan CG and refusal shows a refusal
                    // tip.
                    if (rec.m_IsAccept == true)
                    {
                        //播放CG动画
                        SceneSwitchMgr.TrySwitch(new ChildCGSceneSwitch(CGType.XinYuan));
                    }
                    else
                    {
                        TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("RequestChild_RefuseUse"), null);//您的心愿请求已被拒绝!
                    }
                }
                else
                {
                    // On error the accept flag is not read.
                    TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ReceiveXingyuan_Error_"+rec.m_Error.ToString()), null);//接受使用心愿失败
                }
            }
        }

        private void OnReceiveUseXingYuanRes(GameMsgBase Msg)
        {
            GameMsg_S2C_ReceiveUseXingYuanRes rec = Msg as GameMsg_S2C_ReceiveUseXingYuanRes;
            // Only an accepted answer is handled; after a refusal, the answering side sees nothing
            // from this handler.
            if (rec != null && rec.m_IsAccept == true)
            {
                
                if (rec.m_Error == 0)
                {
                    // Both partners play the same XinYuan CG: this side here, the requester in
                    // OnSynAcceptUseXingYuanRes.
                    SceneSwitchMgr.TrySwitch(new ChildCGSceneSwitch(CGType.XinYuan));
                }
                else
                {
                    TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ReceiveXingyuan_Error_"+rec.m_Error.ToString()), null);//接受使用心愿失败
                }
            }
        }

        private void OnSynUseXingYuanRes(GameMsgBase Msg)
        {
            // The message body is not read. Without a marriage, or when ChildData.CanShowRequest
            // is false, no box is shown and no answer is sent back.
            if (CoupleData.m_MyCoupleInfo.m_HasMarried && ChildData.CanShowRequest())
            {
                //恩爱中才提示
                TipsBoxControl.ShowYesNoTipsBox(SystemTips.GetTipsContent("RequestChild_SynUseXingYuan"),
                    AgreeUseXY, RefuseUseXY);
            }
        }

        private void RefuseUseXY()
        {
            // Sends the refusal; MSG_S2C_ReceiveUseXingYuanRes is the reply type routed to
            // OnReceiveUseXingYuanRes.
            MsgSender.SendMsg<GameMsg_C2S_ReceiveUseXingYuan>((msg) =>
            {
                // The callback fills the outgoing message and sets the flag only if the message
                // exists.
                if (msg != null)
                {
                    msg.m_IsAgree = false;
                }

            }, GameMsgType.MSG_S2C_ReceiveUseXingYuanRes);
        }

        private void AgreeUseXY()
        {
            // Sends agreement through the same message type as RefuseUseXY, differing only in
            // m_IsAgree.
            MsgSender.SendMsg<GameMsg_C2S_ReceiveUseXingYuan>((msg) =>
            {
                if (msg != null)
                {
                    msg.m_IsAgree = true;
                }

            }, GameMsgType.MSG_S2C_ReceiveUseXingYuanRes);
        }

        private void OnRequestUseXingyuanRes(GameMsgBase Msg)
        {
            GameMsg_S2C_RequestUseXingYuanRes rec = Msg as GameMsg_S2C_RequestUseXingYuanRes;
            // Success is silent here, because the outcome arrives later through the partner's
            // answer; only a non-zero code shows a tip.
            if (rec != null && rec.m_requestRes != (byte)0)
            {
                //使用心愿错误
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ChildUseXingyuan_Error_"+rec.m_requestRes.ToString()), null);
            }
        }

        /// <summary>
        /// Requester side of the XuYuanXing flow, mirroring OnSynAcceptUseXingYuanRes.
        /// </summary>
        private void OnSynAcceptUseXYXRes(GameMsgBase Msg)
        {
            GameMsg_S2C_SynAcceptUseXuYuanXingRes rec = Msg as GameMsg_S2C_SynAcceptUseXuYuanXingRes;
            if (rec != null)
            {
                if (rec.m_Error == 0)
                {
                    if (rec.m_IsAcceptUse)
                    {
                       //对方同意 使用许愿星
                        ChildData.CanGetXinYuan = true;

                        SceneSwitchMgr.TrySwitch(new ChildCGSceneSwitch(CGType.XuYuanXing));
                    }
                    else
                    {
                       
                        TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("RequestChild_RefuseUse"), null);//您的心愿请求已被拒绝!
                    }

                }
                else
                {
                    // Errors use the same key prefix as OnReceiveUseXYXRes, e.g. code 4 gives
                    // "RequestChild_ReceiveUseeError_4".
                    TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("RequestChild_ReceiveUseeError_"+rec.m_Error.ToString()), null);
                }
            }
        }

        private void OnReceiveUseXYXRes(GameMsgBase Msg)
        {
            GameMsg_S2C_ReceiveUseXuYuanXingRes rec = Msg as GameMsg_S2C_ReceiveUseXuYuanXingRes;
            // Refusals are ignored, as in OnReceiveUseXingYuanRes.
            if (rec != null && rec.m_IsAccept == true)
            {
                // Despite its name, m_IsSuccess is a code where 0 means success and other values
                // select the tip key.
                if (rec.m_IsSuccess == 0)
                {
                    //CG动画「许愿星」
                    SceneSwitchMgr.TrySwitch(new ChildCGSceneSwitch(CGType.XuYuanXing));
                }
                else
                {
                    TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("RequestChild_ReceiveUseeError_" + rec.m_IsSuccess.ToString()), null);
                }
            }
        }

        private void OnSynUseXuYuanXingRes(GameMsgBase Msg)
        {
            // Same gate as the XingYuan prompt, but the text is formatted with the partner's name
            // from m_MyCoupleInfo.
            if (CoupleData.m_MyCoupleInfo.m_HasMarried && ChildData.CanShowRequest())
            {
                //恩爱中才提示
                TipsBoxControl.ShowYesNoTipsBox(
                  SystemTips.GetTipsContent("RequestChild_SynUseXYX", CoupleData.m_MyCoupleInfo.m_CoupleName),//是否愿意使用您的许愿星
                    AgreeUse, RefuseUse);
            }
        }

        private void RefuseUse()
        {
            // Refusal reply for XuYuanXing; its result comes back to OnReceiveUseXYXRes.
            MsgSender.SendMsg<GameMsg_C2S_ReceiveUseXuYuanXing>((msg) =>
            {
                if (msg != null)
                {
                    msg.m_IsAgree = false;
                }

            }, GameMsgType.MSG_S2C_ReceiveUseXuYuanXingRes);
        }

        private void AgreeUse()
        {
            // Agreement reply, identical to RefuseUse apart from m_IsAgree.
            MsgSender.SendMsg<GameMsg_C2S_ReceiveUseXuYuanXing>((msg) =>
            {
                if (msg != null)
                {
                    msg.m_IsAgree = true;
                }

            }, GameMsgType.MSG_S2C_ReceiveUseXuYuanXingRes);
        }
        /// <summary>
        /// 赠送使用许愿星返回
        /// </summary>
        /// <param name="Msg"></param>
        private void OnRequestUseXuYuanXingRes(GameMsgBase Msg)
        {
            GameMsg_S2C_RequestUseXuYuanXingRes rec = Msg as GameMsg_S2C_RequestUseXuYuanXingRes;
            // Only failures are shown; a successful request waits for the partner's answer in
            // OnSynAcceptUseXYXRes.
            if (rec != null && rec.m_IsSuccess != 0)
            {
                //小孩使用失败
                string tipsContent = SystemTips.GetTipsContent("ChildUseXYXError_" + rec.m_IsSuccess.ToString());
                TipsBoxControl.ShowOKTipsBox(tipsContent,null);
            }
        }

        /// <summary>
        /// 带出或取回家
        /// </summary>
        /// <param name="Msg"></param>
        private void OnRequestOutOrNotRes(GameMsgBase Msg)
        {
            GameMsg_S2C_RequestOutOrNotRes rec = Msg as GameMsg_S2C_RequestOutOrNotRes;
            // Only a message with code 0 takes this branch; any other code, or a message of
            // another type, goes to the tip branch.
            if (rec != null && rec.m_requestRes == (byte)0)
            {
                // The whole list is stored first, and then each entry updates the scene child one
                // by one.
                ChildData.RefreshChildAttr(rec.m_RefreshAttr);
                for (int i = 0; i < rec.m_RefreshAttr.Count; i++)
                {
                    CommonLogicData.UnityLogic.ChangeOutChild(rec.m_RefreshAttr[i]);
                    ChildAttr attr = rec.m_RefreshAttr[i];
                    // A zero BringOutID resets LastMountOnChildID to 0; null entries skip this
                    // step.
                    if (attr !=null && attr.BringOutID ==(uint)0)
                    {
                        ChildData.LastMountOnChildID =0;
                    }
                }
            }
            else
            {
                // Example: code 1 shows the text for "ChildOut_Error_1".
                string tipsContent = SystemTips.GetTipsContent("ChildOut_Error_" + rec.m_requestRes.ToString());
                TipsBoxControl.ShowOKTipsBox(tipsContent, null);
            }
        }

        /// <summary>
        /// 获得家园里小孩的信息
        /// </summary>
        /// <param name="Msg"></param>
        private void OnGetHomeInfoRes(GameMsgBase Msg)
        {
            GameMsg_S2C_GetHomeInfoRes rec = Msg as GameMsg_S2C_GetHomeInfoRes;
            if (rec != null)
            {
                // The server's child list is handed over whole to ChildData.
                ChildData.SerializeHomeInfo(rec.m_GetChildList);
            }
        }


        /// <summary>
        /// 修改小孩命名返回
        /// </summary>
        /// <param name="Msg"></param>
        private void OnChangeChildNameRes(GameMsgBase Msg)
        {
            GameMsg_S2C_ChangeChildNameRes rec = Msg as GameMsg_S2C_ChangeChildNameRes;
            // A failed rename is silent; no tip is shown and the old name stays.
            if (rec != null && rec.m_requestRes == (byte)0)
            {
                ChildData.ChangeChildName(rec.m_ChildID, rec.m_strChildName);
            }
        }

        private void OnGetChildConfig(GameMsgBase Msg)
        {
            GameMsg_S2C_ChildConfig rec = Msg as GameMsg_S2C_ChildConfig;
            if (rec != null)
            {
                // The two configured item IDs are kept in static ChildData fields for later use.
                ChildData.WishLetterID = rec.m_WishLetterID;
                ChildData.WishCardID = rec.m_wishCardID;
            }
        }
        /// <summary>
        /// 小孩逻辑模块
        /// </summary>
        /// <param name="netObserver"></param>
        /// <returns></returns>
        public static ChildLogic CreateLogic(NetMsgObserver netObserver)
        {
            // Factory that returns a new instance; registration still has to be triggered on it
            // separately.
            ChildLogic logic = new ChildLogic(netObserver);
            return logic;
        }

        #region Grow Up
        private void OnRefreshChildGrowUpInfo(GameMsgBase Msg)
        {
            GameMsg_S2C_RefreshChildGrowUpInfo msg = Msg as GameMsg_S2C_RefreshChildGrowUpInfo;
            if (msg != null)
            {
                // Growth data from the server replaces what ChildData holds through
                // RefreshGrowUPData.
                ChildData.RefreshGrowUPData(msg.m_GrowUpInfo);
            }
        }
        //升级
        private void OnChildLevelUp(GameMsgBase Msg)
        {
            GameMsg_S2C_ChildLevelUp msg = Msg as GameMsg_S2C_ChildLevelUp;
            if (msg != null)
            {
                // The level is refreshed before the box is queued, and the message itself is
                // passed as data for ui_childlevelup.
                ChildData.RefreshChildLevel(msg);
                MsgBoxData.AddMsg(MsgBoxInfoType.MsgBoxInfo, UIFlag.ui_childlevelup, msg, SystemTips.GetTipsContent("MsgBox_ChildLevelUp"));// "您的小孩升级啦！"
            }
        }

        private void OnChildEuqipTitle(GameMsgBase Msg)
        {
            GameMSG_S2C_ChildEquipTitleRes msg = Msg as GameMSG_S2C_ChildEquipTitleRes;
            // Only a result of 0 changes the title; failures are silent.
            if (msg != null && msg.m_ResType == (byte)0)
            {
                // The stored attributes are changed in place and then pushed through the same
                // refresh path used by OnSynChildAttrInfo.
                ChildAttr attr = ChildData.GetAttrById(msg.m_ChildID);
                attr.CurTitle = msg.m_nId;
                ChildData.SynRefreshChildAtte(attr);
            }
        }

        private void OnUseInterActRes(GameMsgBase msg)
	    {
            GameMSG_S2C_UseInterActRes GameMsg_S2C_UseInterActRes = msg as GameMSG_S2C_UseInterActRes;
		    if(GameMsg_S2C_UseInterActRes != null)
		    {
                if (GameMsg_S2C_UseInterActRes.m_ErrorType == ((byte)0))
                {	
                    // The child to animate is resolved in two steps: attributes by the child ID,
                    // then the scene child built from them.
                    ChildAttr attr = ChildData.GetAttrById(GameMsg_S2C_UseInterActRes.m_nChildId);

                    NewChild target1= ChildData.GetNewChild(attr);
                    ChildRoomProsData.PlayRoomInterAct(target1, GameMsg_S2C_UseInterActRes.m_nItemID);
                    // Both events are broadcast with DONT_REQUIRE_LISTENER, so a room screen that
                    // is not listening does not block the broadcast.
                    Messenger.Broadcast("CHILDROOM_DONTFLY", MessengerMode.DONT_REQUIRE_LISTENER);
                    Messenger.Broadcast("CHILDROOM_USEPROPS", MessengerMode.DONT_REQUIRE_LISTENER);
		    	}
		    	else
		    	{
                    String tips = SystemTips.GetTipsContent("ChildUseRoomPropsFail_" + GameMsg_S2C_UseInterActRes.m_ErrorType.ToString());
                    // Failures show a tip keyed by code, e.g. 5 gives "ChildUseRoomPropsFail_5",
                    // through TipsBoxMgr rather than TipsBoxControl.
                    TipsBoxMgr.ShowOKTipsBox(tips, null);
		    	}
		    }
	    }

        private void OnSyncUseInterActRes(GameMsgBase msg)
	    {
            GameMSG_S2C_SyncUseInterActRes GameMsg_S2C_SyncUseInterActRes = msg as GameMSG_S2C_SyncUseInterActRes;
		    if(GameMsg_S2C_SyncUseInterActRes != null)
		    {
		    	// Another player's interaction: the room player is found by ID, then the child
		    	// that belongs to them, and the same interaction plays on it.
		    	PlayerBase target = RoomData.GetRoomPlayerByID(GameMsg_S2C_SyncUseInterActRes.m_nPlayerID);
                //获取小孩
                NewChild child = ChildManager.GetChildByParent(target);
                // No error code is checked, and no room events are broadcast for another player's
                // interaction.
                ChildRoomProsData.PlayRoomInterAct(child, GameMsg_S2C_SyncUseInterActRes.m_nItemID);
		    }
	    }
        #endregion

        #region（几率探险）
        /// <summary>
        /// 获取所有不为空的坞信息
        /// </summary>
        /// <param name="Msg"></param>
        private void GetChildExploreInfo(GameMsgBase Msg)
        {
            GameMSG_S2C_GetChildExploreInfo rec = Msg as GameMSG_S2C_GetChildExploreInfo;
            if (rec != null)
            {
                // The dock list from the server initialises the exploration dock data.
                ChildExploreData.InitExploreDockDate(rec.m_DockInfoList);
            }
        }
        /// <summary>
        /// 探险完成刷新坞信息
        /// </summary>
        /// <param name="Msg"></param>
        private void OnCompleteRefresh(GameMsgBase Msg)
        {
            GameMSG_S2C_CompleteExploreTask rec = Msg as GameMSG_S2C_CompleteExploreTask;
            if (rec != null)
            {
                // The whole completion message is passed on so the store can read the reward
                // fields itself.
                ChildExploreData.RefreshExploreReward(rec);
            }
        }
        /// <summary>
        /// 请求探险返回
        /// </summary>
        /// <param name="Msg"></param>
        private void ExploreTaskRes(GameMsgBase Msg)
        {
            GameMSG_S2C_RequestExploreTaskRes rec = Msg as GameMSG_S2C_RequestExploreTaskRes;
            if (rec != null)
            {
                if (rec.m_ErrorType == (byte)0)
                {
                    // A started task becomes Doing with the server's end time and the children
                    // sent on it.
                    ChildExploreData.RequestExploreRes(rec.m_nTaskID, rec.m_EndTime, ChildExploreState.Doing, rec.m_ChildIDList);
                }
                else
                {
                    TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ChildExplore_ExploreError_"+rec.m_ErrorType.ToString()), null);
                }
            }
        }
        /// <summary>
        /// 加速返回
        /// </summary>
        /// <param name="Msg"></param>
        private void SpeedUpRes(GameMsgBase Msg)
        {
            GameMSG_S2C_RequestSpeedUpRes rec = Msg as GameMSG_S2C_RequestSpeedUpRes;
            if (rec != null)
            {
                if (rec.m_ErrorType == (byte)0)
                {
                    // A remaining end time keeps the task running: e.g. m_EndTime 1200 stays
                    // Doing, while 0 means the speed-up finished it and marks it Complete.
                    ChildExploreState temp = (rec.m_EndTime > (uint)0) ? ChildExploreState.Doing : ChildExploreState.Complete;
                    ChildExploreData.RequestExploreRes(rec.m_nTaskID, rec.m_EndTime, temp, false);
                }
                else
                {
                    TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ChildExplore_SpeedError_" + rec.m_ErrorType.ToString()), null);
                }
            }
        }
        /// <summary>
        /// 取消返回
        /// </summary>
        /// <param name="Msg"></param>
        private void CancelExplorRes(GameMsgBase Msg)
        {
            GameMSG_S2C_CancelExplorRes rec = Msg as GameMSG_S2C_CancelExplorRes;
            if (rec != null)
            {
                if (rec.m_ErrorType == (byte)0)
                {
                    // A cancelled task goes back to None with end time 0.
                    ChildExploreData.RequestExploreRes(rec.m_nTaskID, (uint)0, ChildExploreState.None, true);
                }
                else
                {
                    TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ChildExplore_CancelError_" + rec.m_ErrorType.ToString()), null);
                }
            }
        }
        /// <summary>
        /// 领取奖励返回
        /// </summary>
        /// <param name="Msg"></param>
        private void ExploreReward(GameMsgBase Msg)
        {
            GameMSG_S2C_GetExploreReward rec = Msg as GameMSG_S2C_GetExploreReward;
            if (rec != null)
            {
                if (rec.m_ErrorType == (byte)0)
                {
                    // Claiming the reward resets the task the same way as cancelling; a failed
                    // claim shows nothing.
                    ChildExploreData.RequestExploreRes(rec.m_nTaskID, (uint)0, ChildExploreState.None, true);
                }
            }
        }
        #endregion
    }
}
