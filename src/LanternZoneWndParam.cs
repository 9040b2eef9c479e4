/// <summary>
/// What the lantern zone window (ui_lanternzone) opens with: how the zone was entered
/// (LanternEnterZoneType), the stage shown and the one after, and whether the stage starts by
/// itself.
/// </summary>
public class LanternZoneWndParam
{
    public int m_EnterZoneType = 0;
    public uint m_CurStage = 0;
    public uint m_NextStage = 0;
    public bool m_AutoStart = false;
}
