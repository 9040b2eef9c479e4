/*
 * Holds one raw rule string supplied from outside. SetRuleData replaces it, StrRuleData returns it
 * unchanged, and ReleaseRuleData resets it to null.
 */
namespace LoveDance.Client.Data.RechargeRebate
{
    public class CRechargeRebateMgr
    {
        private string m_strRuleData = null;

        public CRechargeRebateMgr()
        {
        }

        /// <获得规则数据>
        /// 原始字符串
        public string StrRuleData 
        {
            get { return m_strRuleData; }
        }

        public void SetRuleData(string strData)
        {
            m_strRuleData = strData;
        }


        /// <清空规则数据>
        /// 离开时清空规则数据
        public void ReleaseRuleData()
        {
            m_strRuleData = null;
        }
    }
}
