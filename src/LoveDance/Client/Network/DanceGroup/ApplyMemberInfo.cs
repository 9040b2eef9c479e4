namespace LoveDance.Client.Network.DanceGroup
{
    /// <summary>
    /// One player applying to join the dance group, as the applicant pages list them.
    /// </summary>
    public class ApplyMemberInfo
    {
    }
}
