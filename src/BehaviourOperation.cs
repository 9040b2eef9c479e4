/*
 * Hands out per-object behaviour settings set in the inspector through the IBehaviourOperation
 * getters: solo animation names for boy and girl, couple animation names picked by relation type,
 * the spot a role is placed at, and two particle effects. Every getter only reads a serialized
 * field, and nothing here writes them at runtime.
 */
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// 设备物件上的表现设置（IBehaviourOperation）：场景里摆好的动作名、位置和特效
/// </summary>
public class BehaviourOperation : MonoBehaviour, IBehaviourOperation
{
    [SerializeField]
    private BehaviourID m_BehaviourID = BehaviourID.PlayerMoveAndAnimation;
    [SerializeField]
    private BehaviourUIType m_BehaviourUIType = BehaviourUIType.OnDeviceUI;
    [SerializeField]
    private string m_BoyAnimation = string.Empty;
    [SerializeField]
    private string m_GirlAnimation = string.Empty;
    /// <summary>
    /// 双人动作，按关系类型（RelationType）排列
    /// </summary>
    [SerializeField]
    private string[] m_BoyCoupleAnimation;
    [SerializeField]
    private string[] m_GirlCoupleAnimation;
    /// <summary>
    /// 角色被放到的位置，没有时为物件自己
    /// </summary>
    [SerializeField]
    private Transform m_PlayerMoveTo;
    [SerializeField]
    private ParticleSystem m_ExpressLoveEffect;
    [SerializeField]
    private ParticleSystem m_ShowLoveEffect;

    public BehaviourID BehaviourID
    {
        get { return m_BehaviourID; }
    }

    public BehaviourUIType BehaviourUIType
    {
        get { return m_BehaviourUIType; }
    }

    public string GetBoyAnimation()
    {
        return m_BoyAnimation;
    }

    public string GetGirlAnimation()
    {
        return m_GirlAnimation;
    }

    public string GetBoyCoupleAnimation(byte relationType)
    {
        return GetByRelation(m_BoyCoupleAnimation, relationType);
    }

    public string GetGirlCoupleAnimation(byte relationType)
    {
        return GetByRelation(m_GirlCoupleAnimation, relationType);
    }

    public Transform GetPlayerMoveToTrans()
    {
        // When no target is assigned, this falls back to the object's own transform. Unity's
        // overloaded != also treats a destroyed target as missing.
        return m_PlayerMoveTo != null ? m_PlayerMoveTo : transform;
    }

    public ParticleSystem GetExpressLoveEffect()
    {
        return m_ExpressLoveEffect;
    }

    public ParticleSystem GetShowLoveEffect()
    {
        return m_ShowLoveEffect;
    }

    private static string GetByRelation(string[] anis, byte relationType)
    {
        // A null array, or a relation type at or past its length, gives null rather than throwing.
        // For example, with three names, relationType 2 returns the third and 3 returns null; a
        // byte is never negative, so no lower bound is needed.
        if (anis != null && relationType < anis.Length)
        {
            return anis[relationType];
        }
        return null;
    }
}
