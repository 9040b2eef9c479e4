namespace LoveDance.Client.Logic.CatWalk
{
    /// <summary>
    /// 走秀房间的数据，离开走秀回到世界时释放
    /// </summary>
    public class CatWalkData
    {
        // Nothing in this source keeps the cat walk room, so there is nothing to release.
        public static void ReleaseCatWalkData()
        {
        }
    }
}
