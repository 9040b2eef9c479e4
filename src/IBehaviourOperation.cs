/*
 * A scene item returns this through SceneBehaviour when it has a special behaviour for players who
 * use it.
 */
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// 设备被使用时角色的表现：表现方式、界面、男女的动作和双人动作、角色被放到的位置、表白特效
/// </summary>
public interface IBehaviourOperation
{
    BehaviourID BehaviourID { get; }

    BehaviourUIType BehaviourUIType { get; }

    string GetBoyAnimation();

    string GetGirlAnimation();

    /// <summary>
    /// 两人同坐时按两人的关系播放的动作，没有时为空
    /// </summary>
    string GetBoyCoupleAnimation(byte relationType);

    /// <summary>
    /// This is the girl's side of GetBoyCoupleAnimation for the same relation type.
    /// </summary>
    string GetGirlCoupleAnimation(byte relationType);

    Transform GetPlayerMoveToTrans();

    ParticleSystem GetExpressLoveEffect();

    ParticleSystem GetShowLoveEffect();
}
