namespace LoveDance.Client.Logic.Activity
{
    /// <summary>
    /// 节日（圣诞）活动的时间
    /// </summary>
    public class FestivalData
    {
        //活动时间：0 进行中，小于0 已结束，大于0 距开始的秒数. No message or table carries it, so the activity reads as over.
        public static long m_XmasActivityTime = -1;

        /// <summary>
        /// Seconds as hours:minutes:seconds, the days folded into the hours.
        /// </summary>
        public static string GetTimeStr(int seconds)
        {
            int hours = seconds / 3600;
            int minutes = seconds % 3600 / 60;
            return hours.ToString("D2") + ":" + minutes.ToString("D2") + ":" + (seconds % 60).ToString("D2");
        }
    }
}
