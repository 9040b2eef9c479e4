/*
 * Value type grouping a ranking's id, title, column names and two flags; copies share one column
 * list.
 */
using System.Collections.Generic;

public struct RankingParam
{
    public byte m_nTypeId;
    public string m_strTitle;
    public List<string> m_ColTitleNames;
    public bool m_activeOpen;
    public bool m_RankingReady;
}
