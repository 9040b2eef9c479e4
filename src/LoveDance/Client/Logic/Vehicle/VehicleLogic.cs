/*
 * Connects the server's vehicle-state sync message to VehicleData. RegistNetMessage adds the
 * handler, and the handler picks a VehicleData call based on the message's sync type.
 */
#region using
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Vehicle;
using UnityEngine;
#endregion

namespace LoveDance.Client.Logic.Vehicle
{
    public class VehicleLogic : BaseLogic
    {
        public VehicleLogic(NetMsgObserver netObserver) : base(netObserver) {}

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();
            // The handler is only invoked for this message type.
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SYNC_HorseDataNew, OnSyncVehicleState);
        }

        public static VehicleLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new VehicleLogic(netObserver);
        }

        #region 网络消息处理
        private void OnSyncVehicleState(GameMsgBase msg)
        {
            // A message of any other class leaves logicMsg null and is ignored.
            GameMsg_S2C_SyncPlayerVehicleState logicMsg = msg as GameMsg_S2C_SyncPlayerVehicleState;
            if (null != logicMsg)
            {
                SyncVehicleInfoType infoType = logicMsg.m_nSyncInfoType;
                switch (infoType)
                {
                    // Plain mounts and mounts from an invite take the same path.
                    case SyncVehicleInfoType.SyncVehicleInfoType_Mount:
                    case SyncVehicleInfoType.SyncVehicleInfoType_invitemount:
                        VehicleData.PlayerOnVehicle(logicMsg.m_nRoleID, logicMsg.m_nOwnerID, logicMsg.m_nVehicleID, logicMsg.m_nVehiclePos, logicMsg.m_nSceneID);
                        break;

                    case SyncVehicleInfoType.SyncVehicleInfoType_UnMount:
                        // Dismounts the role with checkDic true so the passenger map is updated,
                        // then clears any child state for that role.
                        VehicleData.PlayerOffVehicle(logicMsg.m_nRoleID, logicMsg.m_nSceneID, true);
                        VehicleData.ChildOffVehicle(logicMsg.m_nRoleID);
                        break;

                    case SyncVehicleInfoType.SyncVehicleInfoType_ChildMount:
                        VehicleData.ChildOnVehicle(logicMsg.m_nRoleID, logicMsg.m_nOwnerID, logicMsg.m_nVehicleID, logicMsg.m_nVehiclePos, logicMsg.m_nVehicleChildID);
                        break;

                    case SyncVehicleInfoType.SyncVehicleInfoType_ChildUnMount:
                        VehicleData.ChildOffVehicle(logicMsg.m_nRoleID);
                        break;

                    default:
                        // Unknown sync types are only logged.
                        Debug.LogWarning("VehicleLogic.OnSyncVehicleState infoType is invalid." + infoType);
                        break;
                }
            }
        }
        #endregion
    }
}
