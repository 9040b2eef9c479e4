using UnityEngine;

/// <summary>
/// Lets the player look a shown role over: dragging over this control turns the target role
/// about its up axis. Offset is how far the role's camera sits from its default place.
/// </summary>
public class PlayerScrutinizeControl : MonoBehaviour
{
    [SerializeField]
    private float m_RotateSpeed = 0.5f;

    private AllPlayBase m_TargetPlayer = null;
    private Vector3 m_Offset = Vector3.zero;

    public AllPlayBase TargetPlayer
    {
        get { return m_TargetPlayer; }
        set { m_TargetPlayer = value; }
    }

    public Vector3 Offset
    {
        get { return m_Offset; }
        set { m_Offset = value; }
    }

    void OnDrag(Vector2 delta)
    {
        if (m_TargetPlayer != null && m_TargetPlayer.PlayerBase != null)
        {
            m_TargetPlayer.PlayerBase.cachedTransform.Rotate(0f, -delta.x * m_RotateSpeed, 0f);
        }
    }
}
