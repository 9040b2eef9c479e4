namespace LoveDance.Client.Logic.LWStar
{
    /// <summary>
    /// The star state the world shortcut reads. Only the medal taken today comes from a
    /// message (through LWStarLogic); the event and promotion flags keep their default state.
    /// </summary>
    public class LWStarData
    {
        //是否有新事件
        public static bool IsHaveNewEvent = false;

        //今日勋章是否已领取
        public static bool IsGainMedal = false;

        //是否可晋升
        public static bool IsCanPromote()
        {
            return false;
        }
    }
}
