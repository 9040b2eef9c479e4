using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Room
{
    /// <summary>
    /// One dancer's result of a dance: the hit counts by judgement, the third stat of the mode
    /// (combo or series of perfects), the total mark, the experience gained, the place and the grade.
    /// </summary>
    public class RoomMark
    {
        public uint Perfect;
        public uint Cool;
        public uint Good;
        public uint Bad;
        public uint Miss;
        public uint Special;
        public uint Mark;
        public uint Exp;

        /// <summary>
        /// 名次，从1开始；0是没有名次
        /// </summary>
        public byte Place;

        public RoomDanceGrade Grade = RoomDanceGrade.None;
    }
}
