using System.Collections.Generic;

/// <summary>
/// One event of a match's timeline: at m_Time (seconds of match time) the match sends
/// m_functionName to the scripts on its object, with this element as the parameter, so each script
/// reads the parameters it was pushed in the same order.
/// </summary>
public class TimeLineElement
{
    public string m_functionName = string.Empty;
    public float m_Time = 0f;

    private List<object> m_Params = new List<object>();

    public void pushParam(object param)
    {
        m_Params.Add(param);
    }

    /// <summary>
    /// An index past the pushed parameters gives null.
    /// </summary>
    public object GetParamByIndex(int index)
    {
        if (index >= 0 && index < m_Params.Count)
        {
            return m_Params[index];
        }
        return null;
    }
}
