/*
 * Gives the amusement park room a few static entry points and keeps no state of its own. The
 * interface switches go through CommonLogicData.UnityLogic and do nothing while it is null. The
 * stop-pose request goes out through NetworkMgr. Photo mode is a flag set on AmusementData. The
 * four lookups forward to the static-data manager of the same name.
 */
using LoveDance.Client.Data;
using LoveDance.Client.Data.Amusement;
using LoveDance.Client.Logic;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Amusement;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 游乐园房间的界面切换（房间界面、设备界面、坐骑界面）和常用请求
    /// </summary>
    public static class AmusementMgr
    {
        /// <summary>
        /// 使用设备时收起房间界面
        /// </summary>
        public static void ChangeToDeviceUI(BehaviourUIType uiType)
        {
            // With no UnityLogic yet, the room interface is left as it is.
            if (CommonLogicData.UnityLogic != null)
            {
                CommonLogicData.UnityLogic.HideUI(UIFlag.ui_amusementroom);
            }
        }

        /// <summary>
        /// 离开设备后回到房间界面
        /// </summary>
        public static void ChangeToRoomUI()
        {
            if (CommonLogicData.UnityLogic != null)
            {
                // The room window is shown synchronously and with no data, so it opens in whatever
                // state it sets up by itself.
                CommonLogicData.UnityLogic.ShowUISync(UIFlag.ui_amusementroom, null);
            }
        }

        /// <summary>
        /// 坐上或离开坐骑时打开或关闭坐骑界面
        /// </summary>
        public static void ChangeVehicleUI(bool show)
        {
            if (CommonLogicData.UnityLogic != null)
            {
                if (show)
                {
                    // A true argument opens the vehicle window and false hides it; both are
                    // skipped while UnityLogic is null.
                    CommonLogicData.UnityLogic.ShowUISync(UIFlag.ui_vehicle, null);
                }
                else
                {
                    CommonLogicData.UnityLogic.HideUI(UIFlag.ui_vehicle);
                }
            }
        }

        /// <summary>
        /// 请求停止主角正在摆的姿势
        /// </summary>
        public static void RequestStopPose()
        {
            AmusementActionParam_StopPose param = new AmusementActionParam_StopPose();
            GameMsg_C2S_DoAmusementAction request = new GameMsg_C2S_DoAmusementAction();
            // The request carries the action type taken from its own payload, so the type and the
            // payload always describe the same action.
            request.m_ActionType = param.ActionType;
            request.m_Param = param;
            NetworkMgr.SendMsg(request);
        }

        /// <summary>
        /// 进入或离开拍照模式
        /// </summary>
        public static void ShowPhotoMode(bool show)
        {
            // The flag is static, so it holds across windows until the next call changes it.
            LoveDance.Client.Logic.Amusement.AmusementData.IsPhotoMode = show;
        }

        public static CAmusementInteractionInfo GetAmusementInteractInfoByID(byte actionId)
        {
            // Each of the four lookups passes its key straight to StaticData.AmusementMgr and
            // returns whatever that gives.
            return StaticData.AmusementMgr.GetAmusementInteractInfoByID(actionId);
        }

        public static AmusementSceneData GetCrossLineAmusementSceneByID(uint sceneID)
        {
            return StaticData.AmusementMgr.GetCrossLineAmusementSceneByID(sceneID);
        }

        public static AmusementSceneData GetNoCrossLineAmusementSceneByID(uint sceneID)
        {
            return StaticData.AmusementMgr.GetNoCrossLineAmusementSceneByID(sceneID);
        }

        public static AmusementVIPRoomStyle GetVIPRoomStyleInfoByID(uint vipRank)
        {
            return StaticData.AmusementMgr.GetVIPRoomStyleInfoByID(vipRank);
        }
    }
}
