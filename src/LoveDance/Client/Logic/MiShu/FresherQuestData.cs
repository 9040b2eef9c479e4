namespace LoveDance.Client.Logic.MiShu
{
    /// <summary>
    /// The fresher (seven-day goal) quests. No message class carries
    /// MSG_S2C_SendFresherQuest, so it keeps this default state.
    /// </summary>
    public class FresherQuestData
    {
        //新手任务是否开启
        public static bool m_bIsOpen = false;

        //已完成未领奖的任务数
        public static int GetUnAwardCount()
        {
            return 0;
        }
    }
}
