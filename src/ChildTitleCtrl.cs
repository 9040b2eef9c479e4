/*
 * Previews and equips titles for a child. OnShowWnd takes the ChildOperateBase whose CurrentAttr
 * supplies the child ID, level and equipped title. It then fills ChildTitleList and previews the
 * equipped title, or the first title if that one isn't listed. A preview shows either an atlas
 * sprite or an effect loaded asynchronously, plus the description, rarity stars and a scale tween.
 * RequestChangeTitle sends an equip request, with ID 0 to take off the current title. On success
 * the response broadcasts CHILDTITLE_SELECTED, so list rows move their highlight, and it rereads
 * the equipped ID.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Title;
using LoveDance.Client.Logic;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Network;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Tips;
public class ChildTitleCtrl : NetMonoBehaviour
{
    [SerializeField]
    private UISprite m_SpriteTitle;

    [SerializeField]
    private Transform m_TitleParent;

    [SerializeField]
    private UILabel m_StrContent;

    [SerializeField]
    private UILabel m_StrUseTimes;

    [SerializeField]
    private TweenScale m_TweenScale;

    [SerializeField]
    private GameObject[] m_StarList;

    [SerializeField]
    private ChildTitleList m_TitleList;

    /// <summary>
    /// ID of the equipped title as last read from CurrentAttr. List rows compare against it to set
    /// their highlight.
    /// </summary>
    public uint CurrentTitleID { get; set; }

    /// <summary>
    /// Returns 0 when there is no operate base or attr. ChildTitleItem then treats only type-1
    /// titles that need level 0 as unlocked.
    /// </summary>
    public uint ChildLevel
    {
        get
        {
            uint level = 0;
            if (m_OperateBase != null && m_OperateBase.CurrentAttr != null)
            {
                level = m_OperateBase.CurrentAttr.ChildLevel;
            }
            return level;
        }
    }

    private bool m_IsShowTime;
    private GameObject m_TitleGameObj;
    /// <summary>
    /// Name of the effect that is loaded or loading. ReleaseTransformTitle uses it to release the
    /// load and its callback.
    /// </summary>
    private string m_StrTitleRes = string.Empty;
    private CChildTitleInfo m_TitleInfo;
    private ChildOperateBase m_OperateBase;

    public void OnShowWnd(ChildOperateBase operateBase)
    {
        m_OperateBase = operateBase;
        RefreshCurrTieleID();
        ShowTitleList();
    }

    public void OnHideWnd()
    {
        ReleaseTransformTitle();
        m_TitleInfo = null;
    }

    void Start()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChildEquipTitleRes, OnChildEuqipTitle);
    }

    void OnChildEuqipTitle(GameMsgBase Msg)
    {
        GameMSG_S2C_ChildEquipTitleRes response = Msg as GameMSG_S2C_ChildEquipTitleRes;
        if (null != response)
        {
            // An ID of 0 means the title was taken off. The current preview is then left
            // unchanged.
            if (response.m_nId != 0u)
            {
                PreviewTitleByID(response.m_nId);
            }
            if (response.m_ResType == 0)
            {
                //修改成功广播消息给 头衔列表
                Messenger<uint>.Broadcast("CHILDTITLE_SELECTED", response.m_nId);
                // Reread so that rows shown later compare against the newly equipped ID.
                RefreshCurrTieleID();
            }
            else
            {
                // The error text key is built from the result code. For example, result 2 looks up
                // ChangeChildTitle_Error_2.
                string strEorroContent = SystemTips.GetTipsContent("ChangeChildTitle_Error_" + response.m_ResType);
                DynamicPrefabMgr.Instance.ToastTips.ShowToastMulti(strEorroContent);
            }
        }
    }

    public void ShowTitleList()
    {
        uint curTitleID = 0;
        List<CChildTitleInfo> titleList = TitleDataMgr.GetChildTitleInfoList();
        // The list is filled before the preview is chosen, even for a null list. In that case
        // InitData only clears the grid.
        m_TitleList.InitData(titleList);
        if (titleList != null)
        {
            for (int i = 0; i < titleList.Count; i++)
            {
                if (titleList[i] != null && titleList[i].m_nId == this.CurrentTitleID)
                {
                    curTitleID = this.CurrentTitleID;
                    break;
                }
            }
            // If the equipped ID is not in the list (including 0 for none), the first entry is
            // previewed. For a null or empty list, 0 is passed to PreviewTitleByID.
            if (curTitleID == 0 && titleList.Count > 0)
            {
                curTitleID = titleList[0].m_nId;
            }
        }
        PreviewTitleByID(curTitleID);
    }

    private void PreviewTitleByID(uint titleID)
    {
        // Everything is reset first: no effect, empty texts, no stars, and the tween reset. A
        // failed lookup therefore leaves an empty preview.
        ReleaseTransformTitle();

        m_IsShowTime = false;
        m_StrUseTimes.text = string.Empty;
        m_StrContent.text = string.Empty;

        m_TweenScale.Reset();
        ShowStar(0);


        CChildTitleInfo titleInfo = TitleDataMgr.GetChildTitleInfoByID(titleID);
        if (titleInfo == null)
            return;

        this.m_TitleInfo = titleInfo;
        // A source other than these two leaves both the sprite and the effect hidden, but the text
        // and stars are still shown.
        if (titleInfo.m_UIIconName.GetFlagType == TitleResFrom.FromAtlas)
        {
            m_SpriteTitle.gameObject.SetActive(true);

            m_SpriteTitle.spriteName = titleInfo.m_UIIconName.m_strName;
            m_SpriteTitle.transform.localScale = GlobalFunc.SpriteScale(m_SpriteTitle.atlas, titleInfo.m_UIIconName.m_strName);
        }
        else if (titleInfo.m_UIIconName.GetFlagType == TitleResFrom.FormParticle)
        {
            m_SpriteTitle.gameObject.SetActive(false);
            LoadTransformTitle(titleInfo.m_UIIconName.m_strName);
        }

        m_StrContent.text = titleInfo.m_strContent;
        ShowStar(titleInfo.m_nRare);
        m_TweenScale.enabled = true;
    }

    public void RequestChangeTitle(CChildTitleInfo titleInfo)
    {
        if (titleInfo!=null && m_OperateBase!=null && m_OperateBase.CurrentAttr!=null)
        {
            uint changID = 0;
            // Picking the title that is already equipped sends ID 0, which asks to take it off.
            if (titleInfo.m_nId == m_OperateBase.CurrentAttr.CurTitle)
            {
                changID = 0;
            }
            else
            {
                changID = titleInfo.m_nId;
            }
            MsgSender.SendMsg<GameMsg_C2S_ChildEquipTitle>(
            delegate(GameMsg_C2S_ChildEquipTitle msg)
            {
                if (msg != null)
                {
                    msg.m_ChildID = m_OperateBase.CurrentAttr.ChildID;
                    msg.m_nId = changID;
                }
            }, GameMsgType.MSG_S2C_ChildEquipTitleRes);
        }
    }

    private void RefreshCurrTieleID()
    {
        if (m_OperateBase != null && m_OperateBase.CurrentAttr != null)
        {
            CurrentTitleID = m_OperateBase.CurrentAttr.CurTitle;
        }
    }


    /// <summary>
    /// Activates the first num stars. For example, num 3 with five stars shows indices 0 to 2 and
    /// hides 3 and 4. Zero or a negative value hides them all.
    /// </summary>
    private void ShowStar(int num)
    {
        if (m_StarList != null)
        {
            for (int i = 0; i < m_StarList.Length; i++)
            {
                if (num > i)
                {
                    m_StarList[i].gameObject.SetActive(true);
                }
                else
                {
                    m_StarList[i].gameObject.SetActive(false);
                }
            }
        }
    }

    private void LoadTransformTitle(string assetName)
    {
        m_StrTitleRes = assetName;
        // The load finishes later in OnLoadTransformTitle. ReleaseTransformTitle releases the load
        // with that same callback.
        EffectLoader.LoadEffectAsync(assetName, OnLoadTransformTitle);
    }

    private void OnLoadTransformTitle(string assetName)
    {
        GameObject sourceGameObj = EffectLoader.GetEffectSource(assetName);
        if (sourceGameObj != null)
        {
            // The instance is parented under m_TitleParent at z -1 and keeps the source's
            // rotation. It is moved to the UI layer so that it renders with the UI.
            m_TitleGameObj = Instantiate(sourceGameObj) as GameObject;
            m_TitleGameObj.transform.parent = m_TitleParent;
            m_TitleGameObj.transform.localScale = Vector3.one;
            m_TitleGameObj.transform.localPosition = new Vector3(0, 0, -1);
            m_TitleGameObj.transform.localRotation = sourceGameObj.transform.localRotation;
            CommonFunc.SetLayer(m_TitleGameObj, GameLayer.UI);
        }
    }

    private void ReleaseTransformTitle()
    {
        if (m_TitleGameObj != null)
        {
            // DestroyImmediate removes the old effect before a new preview is built in the same
            // call.
            DestroyImmediate(m_TitleGameObj);
        }
        if (!string.IsNullOrEmpty(m_StrTitleRes))
        {
            EffectLoader.ReleaseEffect(m_StrTitleRes, OnLoadTransformTitle);
        }
        m_SpriteTitle.gameObject.SetActive(false);
        m_TitleGameObj = null;
        // Both fields are cleared so that a second release neither destroys nor releases again.
        m_StrTitleRes = null;
    }

    /// <summary>
    /// Unlike OnHideWnd, this only clears the references and deactivates the object.
    /// </summary>
    void OnClickClose()
    {
        m_TitleInfo = null;
        m_OperateBase = null;
        UIUtils.SetActive(this,false);
    }
}
