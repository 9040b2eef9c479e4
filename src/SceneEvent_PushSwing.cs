/*
 * Plays the swing item's animation for the pushed power level and stops it after the duration the
 * server sends. The animation is looked up on the first event and kept afterwards. If the item has
 * not registered yet, the lookup is tried again on the next event.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Network.Amusement;

/// <summary>
/// 推秋千：服务器说推的力度后，秋千的物件播放这一力度的动画（PushSwing_力度），推的时间到了停下
/// </summary>
public class SceneEvent_PushSwing : MonoBehaviour, ISceneEventHandle
{
    private Animation m_Animation = null;
    private float m_LeftTime = 0f;
    private byte m_PowerLev = 0;

    public void OnHandleEvent(AmusementEventParam param)
    {
        AmusementEventParam_PushSwing swing = param as AmusementEventParam_PushSwing;
        if (swing != null)
        {
            m_PowerLev = swing.m_PowerLev;
            // A new push restarts the timer, so only the latest push's duration decides when the
            // animation stops.
            m_LeftTime = swing.m_Duration;
            if (m_Animation == null && CommonLogicData.CurrentSceneBehaviour != null)
            {
                ISceneEventItem eventItem = CommonLogicData.CurrentSceneBehaviour.GetSceneEventItemByID((int)AmusementEvent.PushSwing);
                m_Animation = (eventItem != null && eventItem.Go != null) ? eventItem.Go.GetComponentInChildren<Animation>() : null;
            }
            if (m_Animation != null)
            {
                // The clip name is built from the level, so power level 2 plays "PushSwing_2".
                m_Animation.Play("PushSwing_" + m_PowerLev);
            }
        }
    }

    void Update()
    {
        if (m_LeftTime > 0f)
        {
            m_LeftTime -= Time.deltaTime;
            if (m_LeftTime <= 0f && m_Animation != null)
            {
                m_Animation.Stop();
            }
        }
    }
}
