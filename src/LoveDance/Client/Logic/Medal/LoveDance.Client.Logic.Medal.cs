/*
 * Medal kinds and medal condition types as byte codes.
 */
namespace LoveDance.Client.Logic.Medal
{
    /// <summary>
    /// Starts at VIP = 1 with no member at 0, so a default MedalKindEnum matches no name; MAX is
    /// 10.
    /// </summary>
    public enum MedalKindEnum : byte
    {
        VIP = 1,
        Loveliness = 2,
        Mood = 3,
        Version = 4,
        Fashion = 5,
        Other = 6,
        Honour = 7,
        Privilege = 8,
        Special = 9,
        MAX = 10,
    }

    public enum MedalConditionType : byte
    {
        Level,
        VIPLevel,
        BuyItem,
        UseMoney,
        Rank,
        Collection,
        Blink,
        MedalPoint,
        ClothEffect,
        MAX,
    }
}
