/*
 * Shows one entry of a scene list: it keeps the scene id and name from a CSceneInfo and displays
 * that scene's choose-music icon once loading is requested. InitScene has to run first, because
 * ResetScene and ReleasScene skip the loader while no scene info is stored. ResetScene turns on a
 * loading marker and asks IconLoader for the icon. LoadIconFinish then shows the icon, or the
 * default texture if none came back. ReleasScene returns the icon to the loader and restores the
 * default texture.
 */
using UnityEngine;
/*
<summary>
/// 场景选择Item
/// </summary>*/
public class MusicChooseUI_SceneItem : MonoBehaviour
{
    [SerializeField]
    private UITexture m_SceneIcon;
    [SerializeField]
    private GameObject m_LoadingTexture;
    [SerializeField]
    private Texture2D m_DefaultTex;
    [SerializeField]
    private UILabel m_SceneName;

    private int mSceneID;
    private string mSceneName = string.Empty;
    public int SceneID
    {
        get
        {
            return mSceneID;
        }
    }
    public string SceneName
    {
        get
        {
            return mSceneName;
        }
    }

    /// <summary>
    /// Set only by InitScene; while it is null, ResetScene and ReleasScene make no loader calls.
    /// </summary>
    private LoveDance.Client.Data.Scene.CSceneInfo m_SceneInfo = null;
    public void InitScene(LoveDance.Client.Data.Scene.CSceneInfo sceneInfo)
    {
        mSceneID = sceneInfo.m_nSceneID;
        mSceneName = sceneInfo.m_strSceneName;
        m_SceneName.text = sceneInfo.m_strSceneName;

        m_SceneInfo = sceneInfo;
    }
    private void EnableLoadingTexture(bool isEnable)
    {
        m_LoadingTexture.SetActive(isEnable);
    }
    public void ResetScene()
    {
        if (m_SceneInfo != null)
        {
            EnableLoadingTexture(true);
            LoveDance.Client.Loader.IconLoader.LoadTextureAsync(m_SceneInfo.m_strChooseMusicIcon, LoadIconFinish);
        }
    }
    public void ReleasScene()
    {
        if (m_SceneInfo != null)
        {
            LoveDance.Client.Loader.IconLoader.ReleaseTexture(m_SceneInfo.m_strChooseMusicIcon, LoadIconFinish);
        }
        SetDefaultTexture();
    }
    void SetDefaultTexture()
    {
        m_SceneIcon.mainTexture = m_DefaultTex;
    }
    /// <summary>
    /// Looks the texture up by the stored scene's icon key, not by strKey. A null result shows the
    /// default texture, and the loading marker is hidden in both cases.
    /// </summary>
    void LoadIconFinish(string strKey)
    {
        Texture iconTexture = LoveDance.Client.Loader.IconLoader.GetTexture(m_SceneInfo.m_strChooseMusicIcon);
        if (iconTexture != null)
        {
            m_SceneIcon.mainTexture = iconTexture;
        }
        else
        {
            SetDefaultTexture();
        }
        
        EnableLoadingTexture(false);
    }
}
