/*
 * Wraps a GlobUI_GoodsItem for mail attachments, forwarding currency initialisation to it, and
 * manages a transform-title effect shown beside it. The title is loaded asynchronously through
 * EffectLoader by name; the callback instantiates a copy under m_TitleParent.
 * ReleaseTransformTitle destroys that copy and releases the name. OnDisable runs the release and
 * hides the placeholder title sprite.
 */
using System;
using UnityEngine;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic;
using LoveDance.Client.Common;

/// <summary>
/// 邮件中的物品图片，包括：附件物品，获取礼券等。
/// </summary>
public class GlobUI_GoodsItemInMail : MonoBehaviour
{
    [SerializeField]
    private GlobUI_GoodsItem m_GoodsItem;
    [SerializeField]
    private UISprite m_SpriteTitle;     // 用于暂时显示title
    [SerializeField]
    private Transform m_TitleParent;    // 装载title物件的物体

    private GameObject m_TitleGameObj;  // 变身称号加载物体(LoadTransformTitle设置)
    private string m_StrTitleRes = string.Empty;    // 变身称号物件名称


    /// <summary>
    /// 初始化物品绑定M币
    /// </summary>
    /// <param name="mbCoin">数量</param>
    public void InitMbindcoin(int mbCoin)
    {
        m_GoodsItem.InitMbindcoin(mbCoin);
    }

    /// <summary>
    /// 初始化物品金币
    /// </summary>
    /// <param name="money">int</param>
    public void InitMoney(int money)
    {
        m_GoodsItem.InitMoney(money);
    }

    private void LoadTransformTitle(string assetName)
    {
        // The name is stored before loading so ReleaseTransformTitle can release it even if the
        // callback never instantiated anything.
        m_StrTitleRes = assetName;
        EffectLoader.LoadEffectAsync(assetName, OnLoadTransformTitle);
    }

    private void ReleaseTransformTitle()
    {
        if (m_TitleGameObj != null)
        {
            UnityEngine.Object.Destroy(m_TitleGameObj);
        }

        if (!string.IsNullOrEmpty(m_StrTitleRes))
        {
            EffectLoader.ReleaseEffect(m_StrTitleRes, OnLoadTransformTitle);
        }
        m_TitleGameObj = null;
        m_StrTitleRes = null;
    }

    /// <summary>
    /// 暂时把称号设为物体
    /// </summary>
    /// <param name="assetName"></param>
    private void OnLoadTransformTitle(string assetName)
    {
        GameObject srcObj = EffectLoader.GetEffectSource(assetName);
        if (srcObj != null)
        {
            m_TitleGameObj = (GameObject)GameObject.Instantiate(srcObj);
            m_TitleGameObj.transform.parent = m_TitleParent;
            m_TitleGameObj.transform.localScale = Vector3.one;
            // z of -1 places the copy in front of its parent's plane; scale is reset to one while
            // rotation is copied from the source.
            m_TitleGameObj.transform.localPosition = new Vector3(0, 0, -1);
            m_TitleGameObj.transform.localRotation = srcObj.transform.localRotation;
            // 要显示在UI层
            CommonFunc.SetLayer(m_TitleGameObj, GameLayer.UI, true, GameLayer.NONE);
        }
    }

    private void OnDisable()
    {
        ReleaseTransformTitle();
        m_TitleGameObj = null;
        // Reset to empty rather than left as the null that ReleaseTransformTitle sets.
        m_StrTitleRes = string.Empty;

        m_SpriteTitle.gameObject.SetActive(false);
    }
}
