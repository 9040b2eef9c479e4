using System;
using LoveDance.Client.Common;

/// <summary>
/// The stage of a match, read from its stage text: '#' lines are tags, other lines are KEY:value
/// settings. The base reads the settings the matches use: OFFSET (seconds before the music) and
/// ROUNDTIME (seconds of one round); the first commit ships no stage text, so the keys are named
/// after the members they set.
/// </summary>
public class CMatchStageInfo
{
    public float mOffset = 0f;

    private float m_RoundTime = 0f;

    public float RoundTime
    {
        get { return m_RoundTime; }
    }

    public virtual void LoadStageInfo(byte[] stageInfo)
    {
    }

    protected bool BeginWithFlag(string str, char flag)
    {
        return !string.IsNullOrEmpty(str) && str[0] == flag;
    }

    /// <summary>
    /// Takes the flag off the line and gives the tag named before its ':' (or the whole line).
    /// </summary>
    protected StageTag AnalyseTag(ref string str, char flag)
    {
        str = str.Substring(1).Trim();
        int colon = str.IndexOf(':');
        string name = (colon >= 0 ? str.Substring(0, colon) : str).Trim().ToUpper();
        if (name == "ROUND")
        {
            return StageTag.Round;
        }
        else if (name == "PATEND")
        {
            return StageTag.PatEnd;
        }
        return StageTag.None;
    }

    /// <summary>
    /// Splits at the first separator: the part before it is the key, the rest the value. A line
    /// without one is all key.
    /// </summary>
    protected void SeparateString(string str, char separator, ref string key, ref string value)
    {
        int index = str.IndexOf(separator);
        if (index >= 0)
        {
            key = str.Substring(0, index).Trim();
            value = str.Substring(index + 1).Trim();
        }
        else
        {
            key = str.Trim();
            value = string.Empty;
        }
    }

    /// <summary>
    /// A key the match does not know, or a value that is no number, is skipped.
    /// </summary>
    protected virtual void SetMatchValue(string key, string value)
    {
        float number = 0f;
        if (!float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
        {
            return;
        }
        if (key == "OFFSET")
        {
            mOffset = number;
        }
        else if (key == "ROUNDTIME")
        {
            m_RoundTime = number;
        }
    }
}
