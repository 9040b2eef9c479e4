/*
 * Decodes the player's claim state for one adventure reward level. It reads the level, then the
 * normal and senior reward states, each as an int cast to its enum. A null buffer changes nothing.
 */
using LoveDance.Client.Common;
namespace LoveDance.Client.Network.Adventure
{
    public class RoleAdventureReward : IDoDecode
    {
        public int m_nLevel;
        public AdventureRewardState m_nNormalRewardState;
        public AdventureRewardState m_nSeniorRewardState;

        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                this.m_nLevel = DataIn.GetInt();
                this.m_nNormalRewardState = (AdventureRewardState)DataIn.GetInt();
                this.m_nSeniorRewardState = (AdventureRewardState)DataIn.GetInt();
            }
        }
    }
}
