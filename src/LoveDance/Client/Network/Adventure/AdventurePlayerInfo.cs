/*
 * Holds the player's adventure level, bonus points, weekly box state and suit type, decoded from a
 * network buffer.
 */
using LoveDance.Client.Logic.Adventure;
namespace LoveDance.Client.Network.Adventure
{
	public class AdventurePlayerInfo
	{
		public int m_nLevel;
		public int m_nBonusPoint;
		public WeeklyBonusBoxState m_nWeeklyBonusStatus;
		public SuitType m_nSuitType;

        public int Level
        {
            get
            {
                return m_nLevel;
            }
            set
            {
                // Values above AdventureData.MaxLevel are clamped to it; no lower bound is
                // applied.
                if (value > AdventureData.MaxLevel)
                {
                    value = AdventureData.MaxLevel; 
                }
                this.m_nLevel = value;
            }
        }
        public void doDecode(NetReadBuffer dataIn)
        {
            if (dataIn != null)
            {
                // Writes the field directly, so a decoded level skips the MaxLevel clamp in the
                // Level setter.
                this.m_nLevel = dataIn.GetInt();
                this.m_nBonusPoint = dataIn.GetInt();
                this.m_nWeeklyBonusStatus = (WeeklyBonusBoxState)dataIn.GetInt();
                this.m_nSuitType = (SuitType)dataIn.GetInt();

            }
        }
    }
}
