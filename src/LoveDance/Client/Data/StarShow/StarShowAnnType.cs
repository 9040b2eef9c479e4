
namespace LoveDance.Client.Data.StarShow
{
    /// <summary>
    /// The kinds of show announcement a level offers, each with its own rare rate.
    /// </summary>
    public enum StarShowAnnType : byte
    {
        Normal = 0,
        Rare = 1,
    }
}
