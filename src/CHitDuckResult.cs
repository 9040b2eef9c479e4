/// <summary>
/// Holds an HP counter; CHitDuckStageInfo calls ProcessHit once per Appear ball.
/// </summary>
public class CHitDuckResult
{
    private WrappedInt mHp = new WrappedInt();

    public void ProcessHit(HitDuckBallType type)
    {
    }
}
