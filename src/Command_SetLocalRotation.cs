/*
 * Stores a target and a rotation, and on Execute turns the target relative to its parent, skipping
 * a missing target.
 */
using UnityEngine;

/// <summary>
/// 设置物体相对父物体的朝向
/// </summary>
public class Command_SetLocalRotation : Command
{
    private Transform m_Target = null;
    private Quaternion m_Rotation = Quaternion.identity;

    public Command_SetLocalRotation(Transform target, Quaternion rotation)
    {
        m_Target = target;
        m_Rotation = rotation;
    }

    public override void Execute()
    {
        if (m_Target != null)
        {
            // Relative to the parent at this moment, so a reparent command must run before it.
            m_Target.localRotation = m_Rotation;
        }
    }
}
