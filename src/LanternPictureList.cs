using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Loader;

/// <summary>
/// The picture album on the lantern book's cover: one picture at a time (its texture from the
/// extra textures, by name) and a spot per picture, the shown one checked.
/// </summary>
public class LanternPictureList : MonoBehaviour
{
    [SerializeField]
    private UITexture m_Picture;
    [SerializeField]
    private LanternPictureSpotList m_SpotList;

    private List<string> m_PicNames = new List<string>();
    private string m_LoadedName = null;

    public void InitPictureList(List<string> picNames)
    {
        ClearPictureList();
        if (picNames != null)
        {
            m_PicNames.AddRange(picNames);
        }
        if (m_SpotList != null)
        {
            m_SpotList.InitPicSpotList(m_PicNames.Count);
        }
        ShowPicture(0);
    }

    public void ClearPictureList()
    {
        if (m_LoadedName != null)
        {
            ExtraLoader.ReleaseExtraTexture(m_LoadedName);
            m_LoadedName = null;
        }
        if (m_Picture != null)
        {
            m_Picture.mainTexture = null;
        }
        m_PicNames.Clear();
    }

    private void ShowPicture(int index)
    {
        if (index < 0 || index >= m_PicNames.Count)
        {
            return;
        }
        m_LoadedName = m_PicNames[index];
        ExtraLoader.LoadExtraTextureAsync(m_LoadedName, OnPictureLoaded);
        if (m_SpotList != null)
        {
            m_SpotList.CheckSpot(index);
        }
    }

    private void OnPictureLoaded(string name)
    {
        if (m_Picture != null && name == m_LoadedName)
        {
            m_Picture.mainTexture = ExtraLoader.GetExtraTexture(name);
        }
    }
}
