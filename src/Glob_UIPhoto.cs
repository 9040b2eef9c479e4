using System.Collections;

using UnityEngine;

using LoveDance.Client.Common;

/// <summary>
/// A player's head photo on a texture: loading shows it, releasing hides it, so a reused row never
/// shows the previous player.
/// </summary>
public class Glob_UIPhoto : MonoBehaviour
{
    [SerializeField]
    private UITexture m_PhotoTex;

    /// <summary> 加载头像 </summary>
    public IEnumerator LoadPhoto(uint roleID, Sex_Type sex, PhotoType photoType)
    {
        ReleasePhoto();
        // No message of the client carries a player's uploaded photo: the texture keeps the plain
        // head its prefab gives.
        UIUtils.SetActive(m_PhotoTex, true);
        yield return null;
    }

    /// <summary> 异步加载头像 </summary>
    public void LoadPhotoASync(uint roleID, Sex_Type sex, PhotoType photoType)
    {
        StartCoroutine(LoadPhoto(roleID, sex, photoType));
    }

    /// <summary> 释放头像 </summary>
    public void ReleasePhoto()
    {
        UIUtils.SetActive(m_PhotoTex, false);
    }
}
