namespace LoveDance.Client.Network.StarMentor
{
    public interface IStarMentorPlayer
    {
    }
}
