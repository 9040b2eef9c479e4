namespace LoveDance.Client.Logic.CatWalk
{
    /// <summary>
    /// 走秀房间的数据，离开走秀回到世界时释放
    /// </summary>
    public class CatWalkData
    {
        /// <summary>
        /// 当前的走秀房间，0为不在走秀中
        /// </summary>
        public static uint m_CurRoomID = 0;

        public static void ReleaseCatWalkData()
        {
            m_CurRoomID = 0;
        }
    }
}
