using UnityEngine;

/// <summary>
/// One spot (page dot) of the lantern picture list: its radio button and the index of the picture
/// it stands for.
/// </summary>
public class LanternPictureSpotItem : MonoBehaviour
{
    [SerializeField]
    UICheckboxExtern    m_Checkbox;

    int                 m_PicSpotIndex = 0;

    public UICheckboxExtern PicSpotRadio
    {
        get
        {
            return m_Checkbox;
        }
    }

    public int PicSpotIndex
    {
        get
        {
            return m_PicSpotIndex;
        }
    }

    public void SetPicSpotIndex(int index)
    {
        m_PicSpotIndex = index;
    }
}
