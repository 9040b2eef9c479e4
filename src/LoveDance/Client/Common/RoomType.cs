/*
 * Ushort codes for the scene a room is in, starting at 1; SceneNameConst reuses the value of
 * TYPE_AMUSEMENT.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 房间所在的场景
    /// </summary>
    public enum RoomType : ushort
    {
        TYPE_DANCEROOM = 1,
        TYPE_SHOWROOM = 2,
        TYPE_DISCOROOM = 3,
        TYPE_AMUSEMENT = 4,
        TYPE_MYWEDDING = 5,
        TYPE_COUPLESPACE = 6,
    }
}
