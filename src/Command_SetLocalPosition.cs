/*
 * Stores a target and a position, and on Execute places the target relative to its parent,
 * skipping a missing target.
 */
using UnityEngine;

/// <summary>
/// 设置物体相对父物体的位置
/// </summary>
public class Command_SetLocalPosition : Command
{
    private Transform m_Target = null;
    private Vector3 m_Position = Vector3.zero;

    public Command_SetLocalPosition(Transform target, Vector3 position)
    {
        m_Target = target;
        m_Position = position;
    }

    public override void Execute()
    {
        if (m_Target != null)
        {
            // Relative to the parent at this moment, so a reparent command must come first in the
            // batch.
            m_Target.localPosition = m_Position;
        }
    }
}
