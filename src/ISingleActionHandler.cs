/// <summary>
/// Receives the pose chosen when an unlocked single-action item is clicked.
/// </summary>
public interface ISingleActionHandler
{
    void OnPoseSingleAction(LoveDance.Client.Data.Pose.PoseInfo info);
}
