namespace LoveDance.Client.Network.Room
{
    public class HeartBeatTeamInfo
    {
    }
}
