/// <summary>
/// The welfare window's tabs by type.
/// </summary>
public class WalfareFactory
{
    /// <summary>
    /// The tab of this type, null when it has none: the client implements no IWelfare, so
    /// every type has none.
    /// </summary>
    public static IWelfare GetWalfareByType(EWelfareType type)
    {
        return null;
    }
}
