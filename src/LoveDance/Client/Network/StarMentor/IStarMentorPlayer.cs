namespace LoveDance.Client.Network.StarMentor
{
    /// <summary>
    /// A player in the star mentor activity.
    /// </summary>
    public interface IStarMentorPlayer
    {
        uint RoleID { get; }
    }
}
