/// <summary>
/// What the star show window is opened with: whether it shows its scene or only the window.
/// </summary>
public class StarShowParam
{
    public bool m_IsShowScene = true;
}
