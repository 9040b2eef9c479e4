using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using UnityEngine;

/// <summary>
/// A match played on a stage: the part a match's controls (the top info bar) ask of it, and a
/// timeline of events kept in time order. Each OnUpdate sends every event
/// whose time has come (mCurrentTime, which the match advances) by its function name to the
/// scripts on this object, with the event as the parameter, so the match, its sound and its
/// animation each take the events they have a method for.
/// </summary>
public class CMatchBase : MonoBehaviour
{
    protected float mCurrentTime = 0f;

    private List<TimeLineElement> m_EventList = new List<TimeLineElement>();

    /// <summary>
    /// The stage the match plays; the base plays none.
    /// </summary>
    public virtual CMatchStageInfo StageInfo
    {
        get { return null; }
    }

    void Awake()
    {
        OnAwake();
    }

    public virtual void OnAwake()
    {
    }

    protected virtual void OnEnable()
    {
    }

    /// <summary>
    /// Fires the due events in time order. An event may add events (a rewind queues the next
    /// loop): they are sorted in and fire on this pass when they are due too.
    /// </summary>
    public virtual void OnUpdate()
    {
        while (m_EventList.Count > 0 && m_EventList[0].m_Time <= mCurrentTime)
        {
            TimeLineElement et = m_EventList[0];
            m_EventList.RemoveAt(0);
            gameObject.SendMessage(et.m_functionName, et, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Runs the match's setup a step at a time (the window steps it once a frame): the base clears
    /// the timeline and the clock.
    /// </summary>
    public virtual IEnumerator InitMatch(UIFlag uiFlag)
    {
        ClearEvent();
        mCurrentTime = 0f;
        yield return null;
    }

    /// <summary>
    /// The window hides: nothing more of the timeline fires.
    /// </summary>
    public virtual void OnHideMatch()
    {
        ClearEvent();
    }

    protected void AddEvent(TimeLineElement et)
    {
        m_EventList.Add(et);
    }

    /// <summary>
    /// Orders the events by time; events of one time keep the order they were added in.
    /// </summary>
    protected void SortEvent()
    {
        List<TimeLineElement> sorted = new List<TimeLineElement>(m_EventList.Count);
        foreach (TimeLineElement et in m_EventList)
        {
            int index = sorted.Count;
            while (index > 0 && sorted[index - 1].m_Time > et.m_Time)
            {
                index--;
            }
            sorted.Insert(index, et);
        }
        m_EventList = sorted;
    }

    protected void ClearEvent()
    {
        m_EventList.Clear();
    }

    /// <summary>
    /// The count-down event: OnStartCountDown with the count as a byte.
    /// </summary>
    protected void AddCountDown(float time, MatchCountDown count)
    {
        TimeLineElement et = new TimeLineElement();
        et.m_functionName = "OnStartCountDown";
        et.m_Time = time;
        et.pushParam((byte)count);
        AddEvent(et);
    }

    /// <summary>
    /// The player shut the guide marks down (true) or turned them back on; a match without guide
    /// marks has nothing to change.
    /// </summary>
    public virtual void OnShutDownGuide(bool shutDown)
    {
    }

    /// <summary>
    /// Whether the player may move the camera now: a match without dance parts is free all along.
    /// </summary>
    public virtual bool InFreeTime()
    {
        return true;
    }
}
