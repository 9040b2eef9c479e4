/*
 * Parses a text stage pattern into rounds of duck slots. Each line is trimmed first. Lines
 * starting with '#' are tags: each Round tag line contributes its text after ':' with spaces
 * removed, and a PatEnd tag turns the collected lines into HitDuckRoundInfo entries. Lines
 * starting with '@' are skipped, and any other line is a key:value pair passed to SetMatchValue
 * with an upper-cased key. CHitDuckMatch reads RoundInfoList and places each slot at an even
 * fraction of the round time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LoveDance.Client.Common;

/// <summary>
/// One round of slots in pattern order; each entry's index decides where it falls in the round.
/// </summary>
public class HitDuckRoundInfo
{
    public bool IsNotEmpty
    {
        get
        {
            // Counts every slot, so a round of only '0' slots is still not empty.
            return m_BallList.Count > 0;
        }
    }
    public List<HitDuckBallType> m_BallList = new List<HitDuckBallType>();
}

public class CHitDuckStageInfo : CMatchStageInfo
{
    public List<HitDuckRoundInfo> RoundInfoList = new List<HitDuckRoundInfo>();

    public override void LoadStageInfo(byte[] stageInfo)
    {
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(stageInfo))
        {
            using (StreamReader sr = new StreamReader(ms, CommonFunc.GetCharsetEncoding()))
            {
                char[] TrimStart_StartFalgArray = new char[] { ' ', '\t' };   //去除左侧的空格和制表符
                char[] TrimEnd_StartFalgArray = new char[] { ' ', '\r', '\n', '\t' };   //去除右侧的空白字符
                List<string> roundNoteList = new List<string>();
                string tempString = null;
                while ((tempString = sr.ReadLine()) != null)
                {
                    tempString = tempString.TrimEnd(TrimEnd_StartFalgArray);
                    tempString = tempString.TrimStart(TrimStart_StartFalgArray);
                    if (BeginWithFlag(tempString, '#'))
                    {
                        StageTag tag = AnalyseTag(ref tempString, '#');
                        if (tag == StageTag.Round)
                        {
                            // Removing spaces lets a round be written as "0 1 0 1" and still yield
                            // four slots.
                            tempString = tempString.Replace(" ", string.Empty);
                            string key = string.Empty;
                            string value = string.Empty;
                            SeparateString(tempString, ':', ref key, ref value);
                            roundNoteList.Add(value);
                        }
                        else if (tag == StageTag.PatEnd)
                        {
                            // AnalysisRoundNote clears RoundInfoList first, so only the rounds of
                            // the last PatEnd block are kept.
                            AnalysisRoundNote(roundNoteList);
                            roundNoteList.Clear();
                        }
                    }
                    else if (BeginWithFlag(tempString, '@'))
                    {
                        continue;
                    }
                    else
                    {
                        string key = string.Empty;
                        string value = string.Empty;
                        SeparateString(tempString, ':', ref key, ref value);
                        // Upper-casing makes keys case-insensitive for SetMatchValue.
                        key = key.ToUpper();
                        SetMatchValue(key, value);
                    }
                }
                sr.Close();
            }
            ms.Close();
        }
    }

    private void AnalysisRoundNote(List<string> roundNote)
    {
        string note = null;
        HitDuckRoundInfo roundInfo = null;
        RoundInfoList.Clear();
        CHitDuckResult re = new CHitDuckResult();
        for (int ii = 0; ii < roundNote.Count; ii++)
        {
            note = roundNote[ii];
            roundInfo = new HitDuckRoundInfo();
            for (int i = 0; i < note.Length; ++i)
            {
                // Characters other than '0' and '1' add no slot, so they do not change the spacing
                // of the others.
                switch (note[i])
                {
                    case '0':
                        roundInfo.m_BallList.Add(HitDuckBallType.None);
                        break;
                    case '1':
                        roundInfo.m_BallList.Add(HitDuckBallType.Appear);
                        re.ProcessHit(HitDuckBallType.Appear);
                        break;
                }
            }
            RoundInfoList.Add(roundInfo);
        }
    }
}
