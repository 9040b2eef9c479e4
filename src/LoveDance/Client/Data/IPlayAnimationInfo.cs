namespace LoveDance.Client.Data
{
    /// <summary>
    /// How to play one animation: its name, play mode, layer, weight and speed.
    /// </summary>
    public interface IPlayAnimationInfo
    {
        string AnimationName { get; }

        byte PlayMode { get; }

        byte Layer { get; }

        byte Weight { get; }

        float Speed { get; }
    }
}
