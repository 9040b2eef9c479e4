/*
 * Splits a count of seconds into days, hours, minutes and seconds, recomputed by UpdateTime and
 * shown as hours:minutes:seconds.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 一段时长（秒）分成天、时、分、秒，用于倒计时和有效期的显示
    /// </summary>
    public class GameTime
    {
        private int m_Day;
        private int m_Hour;
        private int m_Minute;
        private int m_Second;

        public GameTime()
        {
        }

        public GameTime(float seconds)
        {
            UpdateTime(seconds);
        }

        public int Day
        {
            get { return m_Day; }
        }

        public int Hour
        {
            get { return m_Hour; }
        }

        public int Minute
        {
            get { return m_Minute; }
            // Setting Minute changes only that field; the other fields are not recomputed.
            set { m_Minute = value; }
        }

        public int Second
        {
            get { return m_Second; }
        }

        /// <summary>
        /// 按新的秒数重新分，负数按0算
        /// </summary>
        public void UpdateTime(float seconds)
        {
            // Fractions are truncated and negatives become 0, so 90061.7 seconds gives 1 day, 1
            // hour, 1 minute and 1 second.
            int total = seconds > 0 ? (int)seconds : 0;
            m_Day = total / 86400;
            m_Hour = total % 86400 / 3600;
            m_Minute = total % 3600 / 60;
            m_Second = total % 60;
        }

        /// <summary>
        /// 时:分:秒，天数折进小时
        /// </summary>
        public override string ToString()
        {
            // Days fold into hours, so 90061 seconds shows as 25:01:01. D2 pads to two digits but
            // does not cut off longer hour counts.
            return string.Format("{0:D2}:{1:D2}:{2:D2}", m_Day * 24 + m_Hour, m_Minute, m_Second);
        }
    }
}
