namespace LoveDance.Client.Logic.CatWalk
{
    /// <summary>
    /// 走秀舞台的节奏阶段，离开走秀回到世界时释放
    /// </summary>
    public class CatWalkStageTempoModeManage
    {
        /// <summary>
        /// 当前的阶段，0为没有开始
        /// </summary>
        public int m_CurStage = 0;

        public void ReleaseCatWalkStageInfo()
        {
            m_CurStage = 0;
        }
    }
}
