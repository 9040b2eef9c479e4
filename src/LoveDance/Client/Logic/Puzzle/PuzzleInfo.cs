using LoveDance.Client.Network;

namespace LoveDance.Client.Logic.Puzzle
{
    /// <summary>
    /// One puzzle: the normal and special pieces it needs, and when it was completed (0: not yet).
    /// </summary>
    public class PuzzleInfo
    {
        public RewardItemElem m_NormalItem = new RewardItemElem();
        public RewardItemElem m_SpecialItem = new RewardItemElem();
        public int m_CompleteTime = 0;
    }
}
