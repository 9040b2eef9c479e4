/// <summary>
/// What the lantern story window (ui_lanternstory) opens with: the story's type, zone and stage,
/// the window it was opened from, and what to open after it (a LanternZoneWndParam).
/// </summary>
public class LanternStroyWndParam
{
    public byte m_StroyType = 0;
    public byte m_ZoneID = 0;
    public uint m_StageID = 0;
    public UIWnd m_UIFrom = null;
    public object m_Param = null;
}
