/*
 * Decodes the player's progress on one adventure quest. It reads quest ID, to-be-claimed count,
 * finish count, shop claims and state as five ints in that order. A null buffer leaves the fields
 * unchanged.
 */
using LoveDance.Client.Common;
namespace LoveDance.Client.Network.Adventure
{
    public class RoleAdventureQuest : IDoDecode
    {
        public int m_nQuestID;
        public int m_nUnRewardTimes;    //待领取次数
        public int m_nFinishTimes;      //完成次数
        public int m_nShopTimes;        //元宝商店领取次数
        public AdventureQuestState m_nQuestState;

        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                this.m_nQuestID = DataIn.GetInt();
                this.m_nUnRewardTimes = DataIn.GetInt();
                this.m_nFinishTimes = DataIn.GetInt();
                this.m_nShopTimes = DataIn.GetInt();
                this.m_nQuestState = (AdventureQuestState)DataIn.GetInt();
            }
        }
    }
}
