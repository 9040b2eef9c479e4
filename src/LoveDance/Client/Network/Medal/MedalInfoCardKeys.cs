namespace LoveDance.Client.Network.Medal
{
    /// <summary>
    /// A medal as a player card lists it.
    /// </summary>
    public class MedalInfoCardKeys
    {
    }
}
