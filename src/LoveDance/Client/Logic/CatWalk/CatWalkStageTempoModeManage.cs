namespace LoveDance.Client.Logic.CatWalk
{
    /// <summary>
    /// 走秀舞台的节奏阶段，离开走秀回到世界时释放
    /// </summary>
    public class CatWalkStageTempoModeManage
    {
        // Nothing in this source keeps the stage's tempo, so there is nothing to release.
        public void ReleaseCatWalkStageInfo()
        {
        }
    }
}
