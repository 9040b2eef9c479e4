using UnityEngine;

/// <summary>
/// One layout of the places players stand at in a scene (by seat).
/// </summary>
public interface IStandPlayerPosition
{
    Transform[] PlayerPosition
    {
        get;
    }
}
