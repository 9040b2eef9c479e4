/*
 * Gives the current UTC time as whole seconds since the epoch, the same base the server's seconds
 * use.
 */
using System;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 当前时间，以1970年1月1日0点UTC起的秒数表示，与服务器时间同一基准
    /// </summary>
    public static class GameUnixTime
    {
        private static readonly DateTime s_UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static uint Now
        {
            get { return (uint)(DateTime.UtcNow - s_UnixEpoch).TotalSeconds; }
        }
    }
}
