/*
 * Byte codes counted from None = 0 up to OneTime = 5.
 */
namespace LoveDance.Client.Logic.Role
{
    public enum Gene_Type : byte
    {
        None = 0,
        Duration,
        Matchs,
        InRole,
        Equip,
        OneTime,
    }
 
}
