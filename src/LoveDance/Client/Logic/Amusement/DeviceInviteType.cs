/*
 * Byte codes fixed by hand at 0 to 3, with None being 0.
 */
namespace LoveDance.Client.Logic.Amusement
{
    public enum DeviceInviteType : byte
    {
        None = 0,
        All = 1,
        SameSex = 2,
        DiffSex = 3,
    }
}
