/*
 * Builds a timeline of duck events from the loaded stage pattern and runs it. SetMatchEvent
 * schedules the prelude, the countdown, the music and the first two loops, and the last loop of
 * each batch schedules a SetDuckBallEvent event that appends one more loop, faster and
 * higher-pitched. Update advances mCurrentTime only while m_Speed is above zero. Hits from the
 * DuckMove rows add score through HitAction, and misses take HP through MissAction until GameOver
 * stops time, blocks hits and sends the score. StartGame, Restart and Clear reset the shared
 * counters, dictionary and UI before a run.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class CHitDuckMatch : CMatchBase
{
    /// <summary>
    /// Speed of the first loop; each later loop adds m_SpeedAddRate times this value, so with 100
    /// and 0.2 loop 3 runs at 100 + 2 * 0.2 * 100 = 140.
    /// </summary>
    [SerializeField] private float m_SrcSpeed = 100;
    [SerializeField] private float m_SpeedAddRate = 0.2f;
    [SerializeField] private DuckMove[] m_DuckMoveItems;
    private CHitDuckStageInfo m_StageInfo = new CHitDuckStageInfo();
    /// <summary>
    /// Maps loop number to pitch: the default line gives 1 at loop 1 and 2 at loop 10. The round
    /// length is divided by the pitch, so pitch 2 packs a round into half the time.
    /// </summary>
    [SerializeField] private AnimationCurve m_PitchCurvePP = AnimationCurve.Linear(1, 1, 10, 2);
    [SerializeField] private int m_PerHitScore = 10;
    [SerializeField] private CHitDuckSound m_DuckSound;
    [SerializeField] private UISlider m_HpSlider;
    [SerializeField] private UILabel m_ScoreLbl;
    [SerializeField] private UILabel m_EndScoreLbl;

    private GameObject m_RestartGo;
    private GameObject m_QuitGo;
    private float m_ShootTime;
    /// <summary>
    /// One more than the number of loops generated, because SetMatchEvent sets it to 1 before the
    /// first loop and each generated loop adds one; after the first two loops it is 3, and
    /// SendScoreMsg sends this value as the round.
    /// </summary>
    private int m_LoopNum;

    private float m_Speed;
    private float m_Pitch;
    private int m_Score;
    /// <summary>
    /// Show times for each column index, kept sorted latest first so entry 0 is the most recent.
    /// The key is the column alone, so the same column in different rows shares one list.
    /// </summary>
    private Dictionary<int, List<float>> m_ColShowPosDict = new Dictionary<int, List<float>>();

    /// <summary>
    /// Row of the previous duck, passed to RandomRange so two ducks in a row never land on the same
    /// row; Restart sets it to -1 so the first pick is free.
    /// </summary>
    private int m_RandRow;    

    public override CMatchStageInfo StageInfo
    {
        get { return m_StageInfo; }
    }

    public override void OnAwake()
    {
        base.OnAwake();
        m_Speed = 0;
        m_StageInfo.LoadStageInfo(LoveDance.Client.Logic.Amusement.AmusementData.s_byteStage);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        Clear();
        m_DuckSound.Stop();
    }

    public void StartGame(GameObject restartGo, GameObject quitGo)
    {
        m_RestartGo = restartGo;
        m_QuitGo = quitGo;
        Restart();
    }

    // Update is called once per frame
    void Update () {
        OnUpdate();
	}

    public override void OnUpdate()
    {
        // GameOver and Clear set m_Speed to 0, which freezes mCurrentTime and skips the base
        // update until SetMatchEvent sets the speed again.
        if (m_Speed <= 0)
        { 
            return;
        }

        base.OnUpdate();

        mCurrentTime += Time.deltaTime;
    }

    public void OnQuitGame()
    {
        Clear();
        m_DuckSound.Stop();
    }

    private void SetMatchEvent()
    {
        float gameTime = m_StageInfo.RoundTime;
        float preTime = m_StageInfo.mOffset;

        m_ShootTime = m_StageInfo.mOffset;
        m_LoopNum += 1;
        // Must be above zero before anything runs, since OnUpdate returns early at zero speed.
        m_Speed = m_SrcSpeed;
        AddDuckPreludeEvent();
        // Building two loops up front keeps one loop ahead: the second loop's start carries the
        // SetDuckBallEvent event that appends a third, and so on.
        AddDuckBallEvent(2);
        // With mOffset 5, Ready fires at 2 s, Go at 4.5 s and the loop music at 5 s, the moment
        // the first loop starts.
        AddCountDown(preTime - 3, LoveDance.Client.Common.MatchCountDown.Ready);
        AddCountDown(preTime - 0.5f, LoveDance.Client.Common.MatchCountDown.Go);
        AddPlayBgmEvent(preTime);
        SortEvent();
    }

    private void AddDuckBallEvent(int number)
    {
        HitDuckRoundInfo roundInfo = null;
        int col = -1;
        HitDuckBallType beat;

        float showTime = 0;
        float hitTime = 0;
        float hideTime = 0;
        string guid = null;

        float moveTime = 0;
        float duckShowTime = 0;
        float srcDuckShowTime = 0;
        for (int i = 0; i < number; ++i)
        {
            // Only the last loop of this batch gets the SetDuckBallEvent event, placed at its
            // start, so the next loop is built while this one plays.
            if (i == number - 1)
            {
                AddDuckBallRewind(m_ShootTime);
            }
            // Recomputed from m_LoopNum rather than from the previous speed, so loop n runs at
            // m_SrcSpeed * (1 + (n - 1) * m_SpeedAddRate).
            m_Speed = m_SrcSpeed + (m_LoopNum - 1) * m_SpeedAddRate * m_SrcSpeed;
            m_Pitch = m_PitchCurvePP.Evaluate(m_LoopNum);
            AddDuckPitchEvent(m_ShootTime, m_Pitch);
            for (int roundIndex = 0; roundIndex < m_StageInfo.RoundInfoList.Count; ++roundIndex)
            {
                roundInfo = m_StageInfo.RoundInfoList[roundIndex];
                for (int ballIndex = 0, count = roundInfo.m_BallList.Count; ballIndex < count; ++ballIndex)
                {
                    beat = roundInfo.m_BallList[ballIndex];
                    if (beat == HitDuckBallType.Appear)
                    {
                        // Re-rolls row and column while the column's latest show time is just
                        // before this one; a pick is rejected when showTime is later than that
                        // time by no more than one show duration at base speed. Each roll also
                        // differs from the previous row and column.
                        do
                        {
                            m_RandRow = RandomRange(0, m_DuckMoveItems.Length, m_RandRow);
                            col = RandomRange(0, m_DuckMoveItems[m_RandRow].Holes.Length, col);
                            // Slots are spread evenly over the round: with 4 slots, RoundTime 2
                            // and pitch 1, slot 2 is hit at m_ShootTime + 2/4 * 2 = m_ShootTime +
                            // 1.
                            hitTime = m_ShootTime + (1.0f / count) * ballIndex * m_StageInfo.RoundTime / m_Pitch;
                            // The duck spawns early by its travel time to the column at the
                            // current speed, so that it reaches the hole at hitTime.
                            showTime = hitTime - m_DuckMoveItems[m_RandRow].GetMoveTime(col, m_Speed);
                            duckShowTime = m_DuckMoveItems[m_RandRow].GetShowTime(m_Speed);
                            srcDuckShowTime = m_DuckMoveItems[m_RandRow].GetShowTime(m_SrcSpeed);
                            hideTime = hitTime + duckShowTime;
                        } while (m_ColShowPosDict.ContainsKey(col) && (showTime > m_ColShowPosDict[col][0] && showTime - m_ColShowPosDict[col][0] <= srcDuckShowTime));
                        if (m_ColShowPosDict.ContainsKey(col))
                        {
                            m_ColShowPosDict[col].Add(showTime);
                            // Sorts in descending order so that index 0, read by the loop above,
                            // stays the latest show time.
                            m_ColShowPosDict[col].Sort((float a, float b) => { return (int)Mathf.Sign(b - a); });
                        }
                        else
                        {
                            m_ColShowPosDict[col] = new List<float>() { showTime };
                        }
                        // A loop gets a speed event only when the first slot of its first round is
                        // an Appear ball; the event fires at that duck's spawn time.
                        if (roundIndex == 0 && ballIndex == 0)
                        {
                            AddDuckSpeedEvent(showTime, m_Speed);
                        }

                        // A fresh id ties together the spawn, show and hide events of one duck.
                        guid = System.Guid.NewGuid().ToString();
                        AddDuckBall(guid, showTime, m_RandRow, col);
                        AddDuckBallShow(guid, hitTime,duckShowTime, m_RandRow, col);
                        AddDuckBallHide(guid, hideTime, duckShowTime, m_RandRow, col);
                    }
                }
                // Advances by the pitch-shortened round length, even for rounds without Appear
                // balls.
                m_ShootTime += m_StageInfo.RoundTime / m_Pitch;    
            }
            m_LoopNum += 1;
        }
        SortEvent();
    }

    private void SetDuckBallEvent()
    {
        AddDuckBallEvent(1);
    }

    /// <summary>
    /// Returns a value in [min, max) that differs from cur; passing -1 excludes nothing.
    /// </summary>
    private int RandomRange(int min, int max, int cur)
    {
        int ret = 0;
        do
        {
            ret = UnityEngine.Random.Range(min, max);
        } while (cur == ret);
        return ret;
    }

    private void SetBallSpeed()
    {
        for (int i = 0; i < m_DuckMoveItems.Length ; ++i)
        {
            m_DuckMoveItems[i].SetSpeed(m_Speed);
        }
    }

    private void AddDuckSpeedEvent(float time, float speed)
    {
        TimeLineElement et = new TimeLineElement();
        et.m_functionName = "OnSpeedChanged";
        et.m_Time = time;
        et.pushParam(speed);
        AddEvent(et);
    }

    private void AddDuckPitchEvent(float time, float pitch)
    {
        TimeLineElement et = new TimeLineElement();
        et.m_functionName = "OnPitchChanged";
        et.m_Time = time;
        et.pushParam(pitch);
        AddEvent(et);
    }

    private void AddPlayBgmEvent(float time)
    {
        TimeLineElement et = new TimeLineElement();
        et.m_functionName = "OnDuckPlayBgm";
        et.m_Time = time;
        AddEvent(et);
    }

    private void AddDuckPreludeEvent()
    {
        TimeLineElement et = new TimeLineElement();
        et.m_functionName = "OnPrelude";
        et.m_Time = 0;
        AddEvent(et);
    }

    private void AddDuckBall(string guid, float time, int row, int col)
    {
        TimeLineElement et = new TimeLineElement();
        et.m_functionName = "OnDuckBall";
        et.m_Time = time;
        et.pushParam(guid);
        et.pushParam(row);
        et.pushParam(col);
        // The hit and miss callbacks travel with the spawn event and reach DuckMove through
        // CHitDuckAnimation.OnDuckBall.
        et.pushParam(new Action(HitAction));
        et.pushParam(new Action(MissAction));
        AddEvent(et);
    }

    void OnSpeedChanged(TimeLineElement tle)
    {
        // Stores the speed from the event, then pushes it to every DuckMove row.
        m_Speed = (float)tle.GetParamByIndex(0);
        SetBallSpeed();
    }

    private void AddDuckBallShow(string guid, float time, float beatTime, int row, int col)
    {
        TimeLineElement et = new TimeLineElement();
        et.m_functionName = "OnDuckBallShow";
        et.m_Time = time;
        et.pushParam(guid);
        et.pushParam(beatTime);
        et.pushParam(row);
        et.pushParam(col);
        AddEvent(et);
    }

    private void AddDuckBallHide(string guid, float time, float beatTime, int row, int col)
    {
        TimeLineElement et = new TimeLineElement();
        et.m_functionName = "OnDuckBallHide";
        et.m_Time = time;
        et.pushParam(guid);
        et.pushParam(beatTime);
        et.pushParam(row);
        et.pushParam(col);
        AddEvent(et);
    }

    void AddDuckBallRewind(float time)
    {
        TimeLineElement et = new TimeLineElement();
        et.m_functionName = "SetDuckBallEvent";
        et.m_Time = time;
        AddEvent(et);
    }

    private void HitAction()
    {
        // Once HP reaches zero, hits no longer add score.
        if (m_HpSlider.sliderValue <= 0)
        {
            return;
        }

        if (m_HpSlider.sliderValue > 0)
        {
            m_Score += m_PerHitScore;
            UIUtils.LabelShow(m_ScoreLbl, m_Score.ToString());
            // SendMessage reaches each component on this GameObject that has a ScoreChange method;
            // none is required.
            SendMessage("ScoreChange", SendMessageOptions.DontRequireReceiver);
        }
    }

    private void MissAction()
    {
        // A duck that sinks after the run ended takes no HP: the run ends, and sends its score, once.
        if (m_HpSlider != null && m_HpSlider.sliderValue > 0)
        {
            // Each miss takes one slider step: with numberOfSteps 6 that is 1/5 = 0.2 of the bar.
            m_HpSlider.sliderValue -= 1.0f / (m_HpSlider.numberOfSteps - 1);
            if (m_HpSlider.sliderValue <= 0)
            {
                GameOver();
            }
        }
        SendMessage("HpChange", SendMessageOptions.DontRequireReceiver);
    }

    private void GameOver()
    {
        // Zero speed freezes the timeline in OnUpdate and stops the ducks through SetBallSpeed.
        m_Speed = 0;
        SetBallSpeed();

        SetDuckCantHit();
        m_DuckSound.Stop();

        UIUtils.LabelShow(m_EndScoreLbl, m_Score);
        UIUtils.SetActive(m_RestartGo, true);
        UIUtils.SetActive(m_QuitGo, false);

        // SendScoreMsg is private and called only here, so a run left through OnQuitGame sends no
        // score.
        SendScoreMsg();
    }

    private void Restart()
    {
        Clear();
        m_RandRow = -1;
        UIUtils.SetActive(m_RestartGo, false);
        UIUtils.SetActive(m_QuitGo, true);
        SetMatchEvent();
    }

    private void Clear()
    {
        // Empties the dictionary and event list, then resets counters, HP to full and speed to 0,
        // so the timeline stays still until SetMatchEvent.
        m_ColShowPosDict.Clear();
        ClearEvent();
       
        m_LoopNum = 0;
        m_Score = 0;
        mCurrentTime = 0;
        m_Pitch = 1;
        UIUtils.LabelShow(m_ScoreLbl, m_Score);

        m_Speed = 0;
        m_HpSlider.sliderValue = 1.0f;
        ClearDuck();
        SetBallSpeed();
    }

    private void ClearDuck()
    {
        for (int i = 0; i < m_DuckMoveItems.Length; ++i )
        {
            m_DuckMoveItems[i].Clear();
        }
    }

    private void SetDuckCantHit()
    {
        for (int i = 0; i < m_DuckMoveItems.Length; ++i)
        {
            m_DuckMoveItems[i].SetCantHit();
        }
    }

    private void SendScoreMsg()
    {
        // A score of zero is not sent.
        if (m_Score > 0)
        {
            LoveDance.Client.Network.NetworkMgr.SendMsg(new LoveDance.Client.Network.HitDuck.GameMsg_C2S_HitDuck_ScoreResult()
            {
                m_Score = this.m_Score,
                m_Round = this.m_LoopNum
            });
        }
    }
}
