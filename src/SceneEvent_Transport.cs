/*
 * Tracks which dock a transport stands at, where the children of its scene event item, in order,
 * are the docks. A move event sets the target dock and the travel time. Update counts that time
 * down, and Arrive makes the target the current dock, immediately if the time is zero or less.
 * Init must run first to find the dock root.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Network.Amusement;

/// <summary>
/// 往返于几个停靠点的交通工具（小火车、潜水艇）：活动物件下的子物体依次是各停靠点。服务器开动它时
/// 说要去的停靠点和路上的时间，到了以后这里就是它当前的停靠点（乘客在这里下车）
/// </summary>
public class SceneEvent_Transport : MonoBehaviour, ISceneTransport, ISceneEventInit
{
    private AmusementEvent m_EventType = AmusementEvent.None;
    private Transform m_DockRoot = null;
    /// <summary>
    /// This is the index of a child of m_DockRoot, starting at 0 before any arrival.
    /// </summary>
    private int m_CurDock = 0;
    private int m_DesDock = 0;
    private float m_LeftTime = 0f;

    public void Init(AmusementEvent eventType)
    {
        m_EventType = eventType;
        ISceneEventItem eventItem = CommonLogicData.CurrentSceneBehaviour != null ? CommonLogicData.CurrentSceneBehaviour.GetSceneEventItemByID((int)eventType) : null;
        m_DockRoot = (eventItem != null && eventItem.Go != null) ? eventItem.Go.transform : null;
    }

    public void OnHandleEvent(AmusementEventParam param)
    {
        // Only this parameter type is handled; any other parameter is ignored.
        AmusementEventParam_UnderseaBoat move = param as AmusementEventParam_UnderseaBoat;
        if (move != null)
        {
            m_DesDock = move.m_DesDock;
            m_LeftTime = move.m_Duration;
            if (m_LeftTime <= 0f)
            {
                Arrive();
            }
        }
    }

    public Transform GetCurrentDockTran()
    {
        // An index past the last child, or a missing dock root, falls back to the root itself,
        // which may be null. For example, with 3 children and m_CurDock 3, the root is returned.
        if (m_DockRoot != null && m_CurDock < m_DockRoot.childCount)
        {
            return m_DockRoot.GetChild(m_CurDock);
        }
        return m_DockRoot;
    }

    void Update()
    {
        if (m_LeftTime > 0f)
        {
            m_LeftTime -= Time.deltaTime;
            if (m_LeftTime <= 0f)
            {
                Arrive();
            }
        }
    }

    private void Arrive()
    {
        m_LeftTime = 0f;
        // The current dock changes only on arrival, so during travel GetCurrentDockTran still
        // returns the dock the transport left.
        m_CurDock = m_DesDock;
    }
}
