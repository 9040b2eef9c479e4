/*
 * Holds one account's anti-addiction recharge limits: adult flag, single and monthly recharge
 * limits, age and a monthly reference amount, all starting at false or zero. RefreshRechargeData
 * overwrites every field from a server sync message, so the object mirrors the latest reply.
 */
using System;
using LoveDance.Client.Network;
using LoveDance.Client.Network.AntiAddictionNew;

namespace LoveDance.Client.Logic.GrowMonthCard
{
    public class AntiAddictionRechargeInfo
    {
        /// <summary>
        /// 是否成年人
        /// </summary>
        public bool m_bAdult = false;
        /// <summary>
        /// 单次充值限额
        /// </summary>
        public Int32 m_nSingleRecharge = 0;
        /// <summary>
        /// 月限额
        /// </summary>
        public Int32 m_nMonthlyRecharge = 0;
        /// <summary>
        /// 实名认证
        /// </summary>
        public Int32 m_nAge = 0;
        /// <summary>
        /// 数目参考值（人民币）
        /// </summary>
        public Int32 m_nMonthlyMaxRecharge = 0;

        public AntiAddictionRechargeInfo()
        { }

        /// <summary>
        /// Takes the five values as given with no range checks, so a later sync fully replaces an
        /// earlier one.
        /// </summary>
        public void RefreshRechargeData(GameMsg_S2C_AntiAddiction_SyncAdultRechargeRes res)
        {
            m_bAdult = res.m_bAdult;
            m_nSingleRecharge = res.m_nSingleRecharge;
            m_nMonthlyRecharge = res.m_nMonthlyRecharge;
            m_nAge = res.m_nAge;
            m_nMonthlyMaxRecharge = res.m_nMonthlyMaxRecharge;
        }
    }
}
