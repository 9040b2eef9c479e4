using System.Collections.Generic;

namespace LoveDance.Client.Logic.Puzzle
{
    /// <summary>
    /// The puzzles of the puzzle activity. MSG_S2C_SyncPuzzleData carries no values, as its
    /// processor reads none, so it keeps this default state.
    /// </summary>
    public class PuzzleData
    {
        //拼图活动是否开启
        public static bool m_PuzzleOpen = false;

        //拼图列表
        public static List<PuzzleInfo> m_PuzzleList = new List<PuzzleInfo>();
    }
}
