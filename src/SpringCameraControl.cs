using UnityEngine;

/// <summary>
/// The scene camera's follow: while it has a player (PlayerTran) it keeps the offset it had from
/// the player when it was given one, closing the gap by m_Spring of it each second.
/// </summary>
public class SpringCameraControl : MonoBehaviour
{
    [SerializeField]
    private float m_Spring = 5f;

    private Transform m_PlayerTran = null;
    private Vector3 m_Offset = Vector3.zero;

    public Transform PlayerTran
    {
        get { return m_PlayerTran; }
        set
        {
            m_PlayerTran = value;
            if (m_PlayerTran != null)
            {
                m_Offset = transform.position - m_PlayerTran.position;
            }
        }
    }

    void LateUpdate()
    {
        if (m_PlayerTran != null)
        {
            Vector3 target = m_PlayerTran.position + m_Offset;
            transform.position = Vector3.Lerp(transform.position, target, Mathf.Clamp01(m_Spring * Time.deltaTime));
        }
    }
}
