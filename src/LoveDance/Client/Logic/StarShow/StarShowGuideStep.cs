namespace LoveDance.Client.Logic.StarShow
{
    /// <summary>
    /// The steps of the star show guide, in the order it takes them; None is no guide.
    /// </summary>
    public enum StarShowGuideStep : byte
    {
        None = 0,
        EnterStarShow,
        TabAgent,
        TabAnn,
    }
}
