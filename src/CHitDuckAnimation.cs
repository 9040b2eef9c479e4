/*
 * Receives the duck match's timeline events under the handler names that CHitDuckMatch writes into
 * m_functionName. It forwards each duck event to the DuckMove row the event names, and starts the
 * cooldown UI when the countdown reaches Ready. Each handler reads its parameters by index, in the
 * order the matching Add method in CHitDuckMatch pushed them.
 */
using System;
using UnityEngine;

public class CHitDuckAnimation : MonoBehaviour
{
    [SerializeField]
    private Animation m_HitAnim;
    [SerializeField]
    private Animation m_MissAnim;
    [SerializeField]
    private Animation m_ReadyAnim;
    [SerializeField]
    private Animation m_GoAnim;
    [SerializeField]
    private DuckMove[] m_DuckMoveItems;
    [SerializeField]
    private UIHitDuck_CoolDown m_Cooldown;

    private void OnStartCountDown(TimeLineElement tle)
    {
        // The parameter is unboxed as a byte before the enum cast, so it must arrive as a boxed
        // byte; unboxing any other type throws.
        var count = (LoveDance.Client.Common.MatchCountDown)(byte)tle.GetParamByIndex(0);
        if (count == LoveDance.Client.Common.MatchCountDown.Ready)
        {
            if (m_Cooldown != null)
            {
                m_Cooldown.StartCoolDown();
            }
        }
    }

    private void OnDuckBall(TimeLineElement tle)
    {
        var guid = (string)tle.GetParamByIndex(0);
        var row = (int)tle.GetParamByIndex(1);
        var col = (int)tle.GetParamByIndex(2);
        var hitAction = tle.GetParamByIndex(3) as Action;
        var missAction = tle.GetParamByIndex(4) as Action;
        // Only the upper bound is checked: a row at or past the number of DuckMove items spawns
        // nothing.
        if (this.m_DuckMoveItems.Length > row)
        {
            m_DuckMoveItems[row].SpawnDuck(col,guid,hitAction,missAction, gameObject);
        }
    }

    private void OnDuckBallShow(TimeLineElement tle)
    {
        var guid = (string)tle.GetParamByIndex(0);
        // This is the show duration that AddDuckBallShow pushes as beatTime, not the time of the
        // event itself.
        var time = (float)tle.GetParamByIndex(1);
        var row = (int)tle.GetParamByIndex(2);
        var col = (int)tle.GetParamByIndex(3);
        if (this.m_DuckMoveItems.Length > row)
        {
            m_DuckMoveItems[row].DuckShow(guid,time);
        }
    }

    private void OnDuckBallHide(TimeLineElement tle)
    {
        var guid = (string)tle.GetParamByIndex(0);
        var time = (float)tle.GetParamByIndex(1);
        var row = (int)tle.GetParamByIndex(2);
        var col = (int)tle.GetParamByIndex(3);
        if (this.m_DuckMoveItems.Length > row)
        {
            m_DuckMoveItems[row].DuckHide(guid,time);
        }
    }

    void HpChange()
    {
    }
}
