using UnityEngine;

/// <summary>
/// A match played on a stage: the part a match's controls (the top info bar) ask of it.
/// </summary>
public abstract class CMatchBase : MonoBehaviour
{
    /// <summary>
    /// The player shut the guide marks down (true) or turned them back on; a match without guide
    /// marks has nothing to change.
    /// </summary>
    public virtual void OnShutDownGuide(bool shutDown)
    {
    }

    /// <summary>
    /// Whether the player may move the camera now: a match without dance parts is free all along.
    /// </summary>
    public virtual bool InFreeTime()
    {
        return true;
    }
}
