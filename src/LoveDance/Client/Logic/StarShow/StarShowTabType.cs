namespace LoveDance.Client.Logic.StarShow
{
    /// <summary>
    /// The star show window's tabs (each tab item and page says in the inspector which it is).
    /// </summary>
    public enum StarShowTabType : byte
    {
        Agent = 0,
        Announce,
    }
}
