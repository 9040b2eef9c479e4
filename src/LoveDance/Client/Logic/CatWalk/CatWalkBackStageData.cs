namespace LoveDance.Client.Logic.CatWalk
{
    /// <summary>
    /// 走秀后台中的玩家，离开走秀回到世界时释放
    /// </summary>
    public class CatWalkBackStageData
    {
        // Nothing in this source keeps the back stage's players, so there is nothing to release.
        public void Release()
        {
        }
    }
}
