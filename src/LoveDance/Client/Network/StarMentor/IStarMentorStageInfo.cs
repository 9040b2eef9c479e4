namespace LoveDance.Client.Network.StarMentor
{
    /// <summary>
    /// One stage of the star mentor activity.
    /// </summary>
    public interface IStarMentorStageInfo
    {
    }
}
