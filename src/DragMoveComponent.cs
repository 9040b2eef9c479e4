/*
 * Turns horizontal drags into steps between two indexes, 1 and 2. Drag events take the direction
 * from the first nonzero horizontal delta and add up the drag distance. On release, a drag longer
 * than 50 units in the matching direction calls the handler's ToPrevious or ToNext. Init must run
 * first, because both event methods read the handler's IsMoving.
 */
using UnityEngine;

public class DragMoveComponent : MonoBehaviour
{
    enum EMoveDir : byte
    {
        None = 0,
        Left,
        Right
    }

    [SerializeField]
    private BoxCollider m_colliderBlock;

    private EMoveDir m_eMoveDir;
    private float m_nMinDragAmount = 50.0f;
    private float m_nDragDuration;
    private bool m_IsDraging;

    private byte m_nCurIndex;

    private IDragMoveComponentHandler m_DragHandler;

    public void Init(IDragMoveComponentHandler handler, byte initIndex)
    {
        m_DragHandler = handler;
        m_nCurIndex = initIndex;
    }

    private void OnPress(bool pressed)
    {
        if (!pressed)
        {
            byte temp = m_nCurIndex;
            // Example: deltas of (-20,0), (-20,0) and (-15,0) sum to 55, which is above 50, so at
            // index 2 a left drag calls ToPrevious and sets index 1; a left drag at index 1
            // changes nothing.
            if (!m_DragHandler.IsMoving && m_nDragDuration > m_nMinDragAmount &&
                 m_eMoveDir != EMoveDir.None)
            {
                if (m_eMoveDir == EMoveDir.Left && m_nCurIndex == 2) {
                    temp = 1;
                    m_DragHandler.ToPrevious();
                }
                else if (m_eMoveDir == EMoveDir.Right && m_nCurIndex == 1) {
                    temp = 2;
                    m_DragHandler.ToNext();
                }
                m_nCurIndex = temp;
            }
            m_IsDraging = false;
            m_nDragDuration = 0;
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (!m_IsDraging && !m_DragHandler.IsMoving)
        {
            if (delta.x > 0)
            {
                m_IsDraging = true;
                m_eMoveDir = EMoveDir.Right;
            }
            else if (delta.x < 0)
            {
                m_IsDraging = true;
                m_eMoveDir = EMoveDir.Left;
            }
            else {
                m_IsDraging = false;
                m_eMoveDir = EMoveDir.None;
                m_nDragDuration = 0;
            }
        }
        m_nDragDuration += delta.magnitude;
    }
}
