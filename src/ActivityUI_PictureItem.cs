/*
 * Shows one hot-activity picture as a cell of a draggable grid. When the grid hands the cell new
 * data, the old texture is released by the name kept in m_PicName and the new one is requested
 * asynchronously. LoadTextureFinish assigns the texture once it has loaded, and m_PicName pairs
 * each load with its later release.
 */
using UnityEngine;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Common;


//图片列表
public class ActivityUI_PictureItem : MonoBehaviour
{
    private string m_PicName = string.Empty;
    [SerializeField]
    UITexture       m_Tex;
    byte            m_ActType = 0;
    public HotActivityInfo       m_ActInfo = null;

    //每次滑动都有可能更改纹理
    public void ReleaseTex()
    {
        m_Tex.mainTexture = null;
        if (string.IsNullOrEmpty(m_PicName) == false)//避免初始化的时候一直没有纹理
        {
            // The release passes the same callback that the load registered.
            ExtraLoader.ReleaseExtraTexture(m_PicName, LoadTextureFinish);
            m_PicName = string.Empty;
        }
    }

    private void LoadTextureFinish(string strKey)
    {
        Texture tex = ExtraLoader.GetExtraTexture(strKey);
        if (tex != null)
 	    {
            m_Tex.mainTexture = tex;
 	    }
        else
        {
            Debug.LogError("ActivityUI_PictureItem LoadTextureFinish, there is no texture : " + strKey);
        }
    }

    //设置热门活动
    private void SetHotAct(HotActivityInfo info)
    {
        if (info == null)
        {
            Debug.Log("Set Hot Activity Error: info is null");
            return;
        }
        // The texture object is hidden while switching and shown again once the load is requested;
        // the image itself appears only when LoadTextureFinish runs.
        m_Tex.gameObject.SetActive(false);
        
        m_ActInfo = info;

        //图片
        m_PicName = info.m_PictureName;
        ExtraLoader.LoadExtraTextureAsync(m_PicName, LoadTextureFinish);

        m_ActType = info.m_ActivityType;

        m_Tex.gameObject.SetActive(true);
    }
    void OnCellAdd()
    {
        GlobalFunc.SetFont(gameObject);
    }
    void OnCellShow(object refreshData)
    {
        // The cell data must be a HotActivityInfo; the unchanged-data check below skips a reload
        // only if the texture has already arrived.
        HotActivityInfo hotInfo = (HotActivityInfo)refreshData;

        //如果和上一个数据相同，就不需要做任何改变
        if (m_ActInfo != null && m_ActInfo == hotInfo && m_ActType == hotInfo.m_ActivityType && m_PicName.Equals(hotInfo.m_PictureName) && m_Tex.mainTexture != null)
        { 
            return;
        }

        //不同就释放旧图片引用计数
        ReleaseTex();

        //设置活动信息，加载图片
        SetHotAct(hotInfo);
    }
}
