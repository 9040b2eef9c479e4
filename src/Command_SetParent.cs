/*
 * Stores a target and a parent, and on Execute moves the target under that parent.
 */
using UnityEngine;

/// <summary>
/// 把物体挂到parent下（null则放到根上）
/// </summary>
public class Command_SetParent : Command
{
    private Transform m_Target = null;
    private Transform m_Parent = null;

    public Command_SetParent(Transform target, Transform parent)
    {
        m_Target = target;
        m_Parent = parent;
    }

    public override void Execute()
    {
        if (m_Target != null)
        {
            // This setter keeps the world pose, so local values change; null moves the object to
            // the scene root.
            m_Target.parent = m_Parent;
        }
    }
}
