/*
 * Byte grades for one dance round, ordered low to high so they can be compared as numbers.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 一局舞蹈的评级，从低到高
    /// </summary>
    public enum RoomDanceGrade : byte
    {
        None = 0,
        D = 1,
        C = 2,
        B = 3,
        A = 4,
        S = 5,
        SS = 6,
    }
}
