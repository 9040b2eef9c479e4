/*
 * Plays the animation of the ride's scene event item when the server starts the ride, and stops it
 * when the remaining time runs out. Init must run after the item has registered with the current
 * scene; otherwise no animation is found and events only set the timer. One run lasts one clip
 * length, minus the time already passed on the server.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Network.Amusement;

/// <summary>
/// 转一段时间的设备（旋转木马、摩天轮、大摆锤等）：服务器开动它时，场景中这项活动的物件播放动画，
/// 剩下的时间（活动已进行的时间之后）到了停下
/// </summary>
public class SceneEvent_MerryGoRound : MonoBehaviour, ISceneEventInit
{
    private Animation m_Animation = null;
    private float m_LeftTime = 0f;

    public bool IsRunning
    {
        get { return m_LeftTime > 0f; }
    }

    public void Init(AmusementEvent eventType)
    {
        ISceneEventItem eventItem = CommonLogicData.CurrentSceneBehaviour != null ? CommonLogicData.CurrentSceneBehaviour.GetSceneEventItemByID((int)eventType) : null;
        if (eventItem != null && eventItem.Go != null)
        {
            m_Animation = eventItem.Go.GetComponentInChildren<Animation>();
        }
    }

    public void OnHandleEvent(AmusementEventParam param)
    {
        AmusementEventParam_MerryGoRound ride = param as AmusementEventParam_MerryGoRound;
        if (ride != null)
        {
            // m_Duration是活动已经进行的时间，进房间时用它接上
            m_LeftTime = Mathf.Max(0f, GetRideTime() - ride.m_Duration);
            // Example: a 12 s clip with m_Duration 5 leaves 7 s to play. An m_Duration of 15
            // clamps the time to 0, so the animation does not start.
            if (m_Animation != null && m_LeftTime > 0f)
            {
                m_Animation.Play();
            }
        }
    }

    void Update()
    {
        if (m_LeftTime > 0f)
        {
            m_LeftTime -= Time.deltaTime;
            // The animation is stopped once, on the frame the timer crosses zero.
            if (m_LeftTime <= 0f && m_Animation != null)
            {
                m_Animation.Stop();
            }
        }
    }

    /// <summary>
    /// 转一圈的时间：物件动画的长度
    /// </summary>
    private float GetRideTime()
    {
        // Without an animation or clip, the ride time is 0, so events never start the ride.
        if (m_Animation != null && m_Animation.clip != null)
        {
            return m_Animation.clip.length;
        }
        return 0f;
    }
}
