/*
 * Holds where one player stands in the dance group ceremony scene and which vehicle seat he takes;
 * it is a plain record with no methods, and every field starts at zero.
 */
namespace LoveDance.Client.Network.DanceGroup
{
    /// <summary>
    /// 舞团仪式场景中的一位玩家：位置、朝向、情侣组和所乘坐骑
    /// 首次提交中没有携带仪式玩家的消息，所以这里没有解码
    /// </summary>
    public class CeremonyPlayerShowInfo
    {
        public uint m_nPlayerID;
        public uint m_GroupId;
        public uint m_nSmallRoleId;
        public uint m_CoupleId;

        public float m_fPosX;
        public float m_fPosY;
        public float m_fPosZ;
        public float m_fOrient;

        public uint m_nCurVehicleID;
        public uint m_nCurVehicleOwnerID;
        public int m_nCurVehiclePos;
    }
}
