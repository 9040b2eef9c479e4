namespace LoveDance.Client.Data.MiShu
{
    /// <summary>
    /// The star show interactions an interaction goal counts, as stored in the goal's type.
    /// </summary>
    public enum EStarShow_InteractiveAction : ushort
    {
        None = 0,
        MetalHeart = 1,
        LouderThanHaha = 2,
        LightsCameraAction = 3,
        AllInOne = 4,
        Couple = 5,
    }
}
