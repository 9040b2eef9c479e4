namespace LoveDance.Client.Logic.StarLevel
{
    /// <summary>
    /// The categories of the star level bag's menu, one after another from Type_All up to Count
    /// (the bag makes one list for each). A byte of the menu's buttons is cast to it.
    /// </summary>
    public enum StarLevelBagFilter : byte
    {
        Type_All = 0,
        Type_Hair,
        Type_Cloths,
        Type_Body,
        Type_Leg,
        Type_Feet,
        Type_HandWing,
        Type_Tattoo,
        Other,
        Count,
    }
}
