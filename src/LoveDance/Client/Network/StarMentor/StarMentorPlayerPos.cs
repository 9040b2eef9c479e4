namespace LoveDance.Client.Network.StarMentor
{
    /// <summary>
    /// The place of a player in a star mentor dance; sent as an int.
    /// </summary>
    public enum StarMentorPlayerPos
    {
    }
}
