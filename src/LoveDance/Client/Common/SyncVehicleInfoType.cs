/*
 * Byte codes for what a vehicle sync does: mount, invited mount, dismount, or a child mounting or
 * dismounting.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 坐骑同步类型
    /// </summary>
    public enum SyncVehicleInfoType : byte
    {
        SyncVehicleInfoType_Mount = 0,
        SyncVehicleInfoType_invitemount = 1,
        SyncVehicleInfoType_UnMount = 2,
        SyncVehicleInfoType_ChildMount = 3,
        SyncVehicleInfoType_ChildUnMount = 4,
    }
}
