using System.Collections.Generic;

namespace LoveDance.Client.Logic.CatWalk
{
    /// <summary>
    /// 走秀比赛中各选手的得分，离开走秀回到世界时释放
    /// </summary>
    public class CatWalkBattleData
    {
        public static Dictionary<uint, int> m_Scores = new Dictionary<uint, int>();

        public static void ReleaseCatWalkBattleData()
        {
            m_Scores.Clear();
        }
    }
}
