namespace LoveDance.Client.Logic.CatWalk
{
    /// <summary>
    /// 走秀比赛中各选手的得分，离开走秀回到世界时释放
    /// </summary>
    public class CatWalkBattleData
    {
        // Nothing in this source keeps the contestants' scores, so there is nothing to release.
        public static void ReleaseCatWalkBattleData()
        {
        }
    }
}
