/*
 * Shares one static instance through SysMgr to keep the server's system settings. The recharge
 * flags and the default move type are public fields. The function switches live in a dictionary
 * that SetFunctionState writes and GetFunctionState reads.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.SystemSetting
{
    /// <summary>
    /// 服务器下发的系统设置（GameMsg_S2C_SyncSystemSetting）：各功能的开关、充值开关、默认的移动方式
    /// </summary>
    public class SystemManager
    {
        private static SystemManager s_SysMgr = new SystemManager();

        public static SystemManager SysMgr
        {
            get { return s_SysMgr; }
        }

        /// <summary>
        /// 充值是否开放
        /// </summary>
        public bool m_RechargeOpen = false;

        /// <summary>
        /// 首充活动是否开放
        /// </summary>
        public bool m_FirstRechargeOpen = false;

        /// <summary>
        /// 进入场景时角色的移动方式
        /// </summary>
        public PlayerMoveType m_DefPlayerMoveType = PlayerMoveType.Walk;

        private Dictionary<FunctionSwitch, bool> m_FunctionState = new Dictionary<FunctionSwitch, bool>();

        /// <summary>
        /// 功能是否开启；服务器没有开启的功能都是关闭的
        /// </summary>
        public bool GetFunctionState(FunctionSwitch function)
        {
            bool state = false;
            // TryGetValue leaves state false for a function that was never set, so an unset switch
            // reads as closed. SetFunctionState overwrites any earlier value for the same
            // function.
            m_FunctionState.TryGetValue(function, out state);
            return state;
        }

        public void SetFunctionState(FunctionSwitch function, bool state)
        {
            m_FunctionState[function] = state;
        }
    }
}
