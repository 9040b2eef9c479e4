namespace LoveDance.Client.Common
{
    /// <summary>
    /// The device's network, as the platform reports it by number.
    /// </summary>
    public enum NetworkType
    {
        _Wifi = 1,
    }
}
