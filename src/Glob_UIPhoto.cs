using System.Collections;
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// A player's photo on a list row or card: the texture shown for a role, released when the row
/// is reused or hidden.
/// </summary>
public class Glob_UIPhoto : MonoBehaviour
{
    [SerializeField]
    private UITexture m_Photo;
    [SerializeField]
    private Texture2D m_MaleDefault;
    [SerializeField]
    private Texture2D m_FemaleDefault;

    /// <summary>
    /// Shows the photo of the role. No setting or message names where players' photos are kept,
    /// so the default photo of the role's sex is shown.
    /// </summary>
    public IEnumerator LoadPhoto(uint roleId, Sex_Type sex, PhotoType photoType)
    {
        UIUtils.SetTextureMainTexture(m_Photo, sex == Sex_Type.Female ? m_FemaleDefault : m_MaleDefault);
        yield break;
    }

    public void LoadPhotoASync(uint roleId, Sex_Type sex, PhotoType photoType)
    {
        MainCoroutine.mainCoroutine.StartCoroutine(LoadPhoto(roleId, sex, photoType));
    }

    public void ReleasePhoto()
    {
        UIUtils.SetTextureMainTexture(m_Photo, null);
    }
}
