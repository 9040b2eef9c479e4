using UnityEngine;

/// <summary>
/// A stand of the scene: the places where players stand (PlayerPosition, one per dancer), as the
/// scene's behaviour lists them (StandPlayerPosition), a stand for each number of dancers.
/// </summary>
public class IStandPlayerPosition : MonoBehaviour
{
    [SerializeField]
    private Transform[] m_PlayerPosition;

    public Transform[] PlayerPosition
    {
        get { return m_PlayerPosition; }
    }
}
