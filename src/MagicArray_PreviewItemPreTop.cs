using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Loader;
using LoveDance.Client.Network.MagicArray;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Shows one advance-level reward in the top row with a name, duration text and a background
/// texture, and forwards its items to the preview control. InitUI resolves every preview id, then
/// restarts the texture-loading coroutine for the given icon name. OnDisable stops that coroutine,
/// releases the texture and empties the item list, so re-enabling requires a new InitUI.
/// OnClickPreview passes all resolved items to RequestPreviewEquip.
/// </summary>
public class MagicArray_PreviewItemPreTop : DragpanelItem
{
    [SerializeField]
    private UILabel m_LabelName                           = null;
    [SerializeField]
    private UILabel m_LabelMature                         = null;
    [SerializeField]
    private UITexture m_BgTexture                         = null;

    private string m_TextureName                          = null;
    private MagicArray_PreviewControl m_PreviewControl = null;
    /// <summary>
    /// Filled with every preview id that resolves; it is cleared in OnDisable and at the start
    /// of each InitUI.
    /// </summary>
    private List<CItemInfo> m_ItemInfoList             = new List<CItemInfo>();

    public void InitUI(MagicArrayPreviewItem previewItem, string strIconName, string strPreviewName, MagicArray_PreviewControl previewControl)
    {
        m_PreviewControl = previewControl;
        m_ItemInfoList.Clear();
        if (previewItem != null)
        {
            for (int i = 0; i < previewItem.m_listPreviewIds.Count; ++i)
            {
                CItemInfo tempInfo3 = ItemDataMgr.GetByID(previewItem.m_listPreviewIds[i]);
                if (tempInfo3 != null)
                {
                    m_ItemInfoList.Add(tempInfo3);
                }
            }
            // The duration text is filled only when previewItem is present; the texture loads
            // regardless.
            m_LabelMature.text = GetTimeStr(previewItem.m_nMatune);
            m_LabelName.text = strPreviewName;
        }
        m_TextureName = strIconName;
        // Stopping first ensures that only the load for the newest icon name keeps running.
        StopCoroutine("StartLoadBgTexture");
        StartCoroutine("StartLoadBgTexture");
    }

    /// <summary>
    /// Non-negative times build a day and hour string when days exist, otherwise an hour and minute
    /// string; zero parts are skipped. For example, 1 day and 0 hours gives only the day part. A
    /// value of -1 gives the forever text, and other negative values give an empty string.
    /// </summary>
    private string GetTimeStr(int validTime)
    {
        string strMature = string.Empty;
        if (validTime >= 0)
        {
            GameTime tempTime3 = new GameTime(validTime);
            if (tempTime3.Day > 0)
            {
                strMature = strMature + tempTime3.Day.ToString() + SystemTips.GetTipsContent("ItemBag_Day");
                if (tempTime3.Hour > 0)
                {
                    strMature = strMature + tempTime3.Hour.ToString() + SystemTips.GetTipsContent("ItemBag_Hour");
                }
            }
            else
            {
                if (tempTime3.Hour > 0)
                {
                    strMature = strMature + tempTime3.Hour.ToString() + SystemTips.GetTipsContent("ItemBag_Hour");
                }
                if (tempTime3.Minute > 0)
                {
                    strMature = strMature + tempTime3.Minute.ToString() + SystemTips.GetTipsContent("ItemBag_Minute");
                }
            }
        }
        else if (validTime == -1)
        {
            strMature = SystemTips.GetTipsContent("ItemBag_Forever");
        }
        return strMature;
    }

    private void OnDisable()
    {
        StopCoroutine("StartLoadBgTexture");
        ReleaseLoadBgTexture();
        m_ItemInfoList.Clear();
    }

    private void OnClickPreview()
    {
        m_PreviewControl.RequestPreviewEquip(m_ItemInfoList);
    }

    private System.Collections.IEnumerator StartLoadBgTexture()
    {
        // A cached texture is used directly; otherwise the load runs to completion, and the
        // texture is then fetched again.
        Texture tex = UIWndLoader.GetTexture(m_TextureName);
        if (tex == null)
        {
            System.Collections.IEnumerator itor = UIWndLoader.LoadTexture(m_TextureName);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
        tex = UIWndLoader.GetTexture(m_TextureName);
        // If the texture is still missing, the previous background stays.
        if (tex != null)
        {
            m_BgTexture.mainTexture = tex;
        }
    }

    private void ReleaseLoadBgTexture()
    {
        m_BgTexture.mainTexture = null;
        // Releases by the current m_TextureName, the name set by the last InitUI.
        UIWndLoader.ReleaseTexture(m_TextureName);
    }
}
