/// <summary>
/// Asks the platform to download the whole game package, for content the installed package lacks.
/// </summary>
public class PAutoUpdateLogic
{
    public static void DownloadPackage()
    {
        PCommonLogic.CallPlatformMethod("DownloadPackage", new string[0]);
    }
}
