namespace LoveDance.Client.Network.Music
{
    public class CMusicInfoManager
    {
    }
}
