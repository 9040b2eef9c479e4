using UnityEngine;

/// <summary>
/// One opened function as the unlock notice shows it: its id, icon and text, and where its icon
/// flies to.
/// </summary>
public class UnlockShowInfo
{
    public uint m_FunctionType;
    public string m_IconNmae;
    public string m_Description;
    public Vector3 m_TergetPos;
}
