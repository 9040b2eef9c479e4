/*
 * One dot under the picture carousel, exposing its radio checkbox and button; SetPicSpotIndex
 * stores the dot's picture index and marks the item initialized, so first-use setup runs once.
 */
using UnityEngine;

public class ActivityUI_PictureSpotItem : DragpanelItem
{
    [SerializeField]
    UICheckboxExtern    m_Checkbox;
    [SerializeField]
    UIButtonMessage     m_Button;
    public int m_PicSpotIndex;

    public UIButtonMessage PicSpotButton
    {
        get
        {
            return m_Button;
        }
    }

    public UICheckboxExtern PicSpotRadio
    {
        get
        {
            return m_Checkbox;
        }
    }

    public void SetPicSpotIndex(int index)
    {
        m_PicSpotIndex = index;
        m_HasInit = true;
    }
}
