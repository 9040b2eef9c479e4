/// <summary>
/// What a model shown for review plays: the names of its animations, played in a loop.
/// </summary>
public interface IReviewStyleParam
{
    string[] LoopAnimations { get; }
}
