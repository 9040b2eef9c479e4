/*
 * Parses a semicolon-separated list of player-count and fashion-value pairs into two parallel
 * arrays indexed by level, and also stores an on/off flag and a refresh interval. The constructor
 * does all the parsing once. The two getters then read the arrays by level and return -1 for
 * anything out of range.
 */
namespace LoveDance.Client.Data.Amusement
{
    /// <summary>
    /// 渐变剔除玩家信息
    /// </summary>
    public class AmusementLimitInfo
    {
        /// <summary>
        /// 渐变数据分隔符
        /// </summary>
        private const char SPlIT_LIST = ';';

        /// <summary>
        /// 渐变单个数据分隔符
        /// </summary>
        private const char SPLIT_DATA = ',';

        /// <summary>
        /// 是否开启渐变剔除
        /// </summary>
        public bool IsOpen { get; private set; }

        /// <summary>
        /// 场景刷新间隔(秒)
        /// </summary>
        public int Interval { get; private set; }

        /// <summary>
        /// 玩家最大个数数组
        /// </summary>
        private int[] m_PlayerCounts;

        /// <summary>
        /// 时尚值上限数组
        /// </summary>
        private int[] m_FashionValues;

        /// <summary>
        /// 剔除级别，不能小于2级，因为至少要保证在场3人
        /// </summary>
        public int LevelCount { get; private set; }

        /// <summary>
        /// 根据剔除级别获取参与玩家个数
        /// 注：不用于场景内玩家加载限制，用于剔除管理
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public int GetPlayerCount(int level)
        {
            // Returns -1 when nothing was parsed or when level is at or past the end. A negative
            // level is not range-checked, so callers must pass zero or more.
            return null != this.m_PlayerCounts && level < this.m_PlayerCounts.Length ? this.m_PlayerCounts[level] : -1;
        }

        /// <summary>
        /// 根据剔除参数级别获取时尚值上限
        /// 注：不用于场景内玩家加载限制，用于剔除管理
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public int GetFashionValue(int level)
        {
            return null != this.m_FashionValues && level < this.m_FashionValues.Length ? this.m_FashionValues[level] : -1;
        }

        /// <summary>
        /// 渐变剔除数据
        /// </summary>
        /// <param name="str">数据格式为:500,650;400,600;300,500</param>
        public AmusementLimitInfo(bool isOpen, int interval, string str)
        {
            this.IsOpen = isOpen;
            this.Interval = interval;
            if (!string.IsNullOrEmpty(str))
            {
                var arrays = str.Split(SPlIT_LIST);
                string[] array = null;
                int value = 0;
                // For 500,650;400,600;300,500 this gives 3 levels, player counts 500, 400, 300 and
                // fashion values 650, 600, 500. An empty str leaves LevelCount at 0 and both
                // arrays null.
                this.LevelCount = (null == arrays) ? 0 : arrays.Length;
                if (this.LevelCount > 0)
                {
                    this.m_PlayerCounts = new int[this.LevelCount];
                    this.m_FashionValues = new int[this.LevelCount];
                }
                for (int i = 0; i < this.LevelCount; ++i)
                {
                    str = arrays[i];
                    // An empty segment, such as the one after a trailing semicolon, still counts
                    // as a level but keeps 0 for both values.
                    if (string.IsNullOrEmpty(str))
                    {
                        continue;
                    }
                    array = str.Split(SPLIT_DATA);
                    if (null == array)
                    {
                        continue;
                    }
                    if (array.Length > 0)
                    {
                        str = array[0];
                        // int.TryParse sets value to 0 on failure, so unparsable text stores 0
                        // rather than the previous level's number.
                        int.TryParse(str, out value);
                        this.m_PlayerCounts[i] = value;
                    }
                    // A segment holding only one number leaves that level's fashion value at 0.
                    if (array.Length > 1)
                    {
                        str = array[1];
                        int.TryParse(str, out value);
                        this.m_FashionValues[i] = value;
                    }
                }
            }
        }
    }
}
