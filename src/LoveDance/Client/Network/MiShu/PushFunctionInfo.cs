/*
 * Holds one pushed function entry and exposes it through IPushFunctionInfo as read-only properties
 * over public fields. doDecode reads the id, name, synopsis, jump type byte, icon name and icon
 * type byte. It then hands the rest of the buffer to a new RewardItem for the completion reward.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.MiShu;

namespace LoveDance.Client.Network.MiShu
{
    public class PushFunctionInfo : IPushFunctionInfo
    {
        /// <summary>
        /// Decoded, but no property exposes it.
        /// </summary>
        public ushort m_functionID;
        public string m_strName;
        public string m_strSynopsis;
        public JumpType m_JumpType;
        public string m_strIconName;
        public byte m_IconType;
        public RewardItem m_completeReward;
        public bool m_IsRecommend;

        public PushFunctionInfo()
        {
        }

        #region IPushFunctionInfo 成员
        #region 属性
        public string StrName
        {
            get { return this.m_strName; }
        }

        public string StrSynopsis
        {
            get { return this.m_strSynopsis; }
        }

        public JumpType JumpTargetType
        {
            get { return this.m_JumpType; }
        }

        public string StrIconName
        {
            get { return this.m_strIconName; }
        }

        public byte IconType
        {
            get { return this.m_IconType; }
        }
        public bool IsRecommend
        {
            get { return this.m_IsRecommend; ; }
        }
        #endregion
        /// <summary>
        /// Returns the decoded completion reward, whatever sexType is passed.
        /// </summary>
        public IRewardBase GetCompleteReward(Sex_Type sexType)
        {
            return this.m_completeReward; 
        }
        #endregion

        #region 编解码
        public void doDecode(NetReadBuffer DataIn)
        {
            m_functionID = DataIn.GetUShort();
            m_strName = DataIn.GetPerfixString();
            m_strSynopsis = DataIn.GetPerfixString();
            // The byte is cast to JumpType without a range check, so an unknown byte yields an
            // enum value with no named member.
            m_JumpType = (JumpType)DataIn.GetByte();
            m_strIconName = DataIn.GetPerfixString();
            m_IconType = DataIn.GetByte();

            m_completeReward = new RewardItem();
            m_completeReward.doDecode(DataIn);
        }

        #endregion
    }
}
