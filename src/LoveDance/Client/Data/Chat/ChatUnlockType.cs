namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// How a chat skin is unlocked; the skin table stores it as a byte, followed by the condition
    /// that CChatUnlockFactory's class for the type reads.
    /// </summary>
    public enum ChatUnlockType : byte
    {
        None = 0,
        Byte = 1,
        Uint = 2,
        TransForm = 3,
        UseItem = 4,
        OwnItemCloth = 5,
        FromPhoto = 6,
        Lantern = 7,
        UShort = 8,
        RepairLevel = 9,
        PersonalityFate = 10,
        Forever = 11,
    }
}
