using System.Collections.Generic;

namespace LoveDance.Client.Logic.CatWalk
{
    /// <summary>
    /// 走秀后台中的玩家，离开走秀回到世界时释放
    /// </summary>
    public class CatWalkBackStageData
    {
        public List<uint> m_Players = new List<uint>();

        public void Release()
        {
            m_Players.Clear();
        }
    }
}
