/*
 * Registers a handler for the server's system-setting sync. Each such message rewrites every
 * FunctionSwitch state, the two recharge flags and the default move type on SystemManager.SysMgr.
 * CreateLogic builds the logic, but nothing is handled until RegistNetMessage has run.
 */
using System;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.SystemSetting;

namespace LoveDance.Client.Logic
{
    /// <summary>
    /// Sets SystemManager from the server's system settings: a function the message does not name is shut.
    /// </summary>
    public class SystemSettingLogic : BaseLogic
    {
        public SystemSettingLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncSystemSetting, OnSyncSystemSetting);
        }

        public static SystemSettingLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new SystemSettingLogic(netObserver);
        }

        private void OnSyncSystemSetting(GameMsgBase msg)
        {
            GameMsg_S2C_SyncSystemSetting res = msg as GameMsg_S2C_SyncSystemSetting;
            // A message that is not a GameMsg_S2C_SyncSystemSetting is ignored and leaves
            // SystemManager exactly as it was.
            if (res != null)
            {
                SystemManager sysMgr = SystemManager.SysMgr;
                // The loop runs over every FunctionSwitch value rather than over the message's
                // list. A switch missing from m_OpenFunctions is therefore set off instead of
                // keeping its old state, and a switch listed twice is still just on.
                foreach (FunctionSwitch function in Enum.GetValues(typeof(FunctionSwitch)))
                {
                    sysMgr.SetFunctionState(function, res.m_OpenFunctions.Contains(function));
                }
                sysMgr.m_RechargeOpen = res.m_RechargeOpen;
                sysMgr.m_FirstRechargeOpen = res.m_FirstRechargeOpen;
                sysMgr.m_DefPlayerMoveType = res.m_DefPlayerMoveType;
            }
        }
    }
}
