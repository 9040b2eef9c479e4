/*
 * One row of the title list drawn by the draggable grid. OnCellCreate receives the ChildTitleCtrl
 * and drag panel that ChildTitleList attached. OnCellShow receives a CChildTitleInfo and draws its
 * name, highlight and lock state. While enabled, the row listens for CHILDTITLE_SELECTED to move
 * the highlight. Its preview button asks the controller to equip or take off its title.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Data.Title;
using LoveDance.Client.Logic;
using LoveDance.Client.Loader;
using LoveDance.Client.Data;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;

public class ChildTitleItem : DragpanelItem
{
    [SerializeField]
    private UILabel m_LName;

    [SerializeField]
    private GameObject m_PreviewBtn;

    [SerializeField]
    private UISprite m_Selected;

    [SerializeField]
    private UISprite m_SpriteLock;

    [SerializeField]
    private UIDragPanelContents m_DragContent;

    private ChildTitleCtrl m_TitleCtrl;
    private CChildTitleInfo m_TitleInfo;

    void Awake()
    {
        // The highlight stays hidden until OnCellShow or a selection broadcast marks this title as
        // equipped.
        m_Selected.alpha = 0;
        if (m_PreviewBtn != null)
        {
            UIEventListener.Get(m_PreviewBtn).onClick = OnPreview;
        }
    }

    void OnEnable()
    {
        Messenger<uint>.AddListener("CHILDTITLE_SELECTED", OnSelected);
    }

    void OnDisable()
    {
        Messenger<uint>.RemoveListener("CHILDTITLE_SELECTED", OnSelected);
        // The listener is removed before the title is cleared, because OnSelected reads
        // m_TitleInfo directly and needs it set.
        m_TitleInfo = null;
    }

    void OnSelected(uint titleID)
    {
        if (m_TitleInfo.m_nId == titleID)
        {
            m_Selected.alpha = 1;
        }
        else
        {
            m_Selected.alpha = 0;
        }
    }

    void OnPreview(GameObject btn)
    {
        if (m_TitleCtrl != null)
        {
            m_TitleCtrl.RequestChangeTitle(m_TitleInfo);
        }
    }

    void OnCellCreate(List<object> attachData)
    {
        // The order matches ChildTitleList.Awake: index 0 is the controller and index 1 is the
        // drag panel.
        m_TitleCtrl = (ChildTitleCtrl)attachData[0];
        UIDraggablePanel dragPanel = (UIDraggablePanel)attachData[1];
        if (m_DragContent == null)
        {
            m_DragContent = GetComponent<UIDragPanelContents>();
        }
        m_DragContent.draggablePanel = dragPanel;
    }

    void OnCellAdd()
    {
        GlobalFunc.SetFont(gameObject);
    }

    void OnCellShow(object data)
    {
        m_TitleInfo = (CChildTitleInfo)data;
        if (null != m_TitleInfo)
        {
            if (m_TitleCtrl != null && m_TitleCtrl.CurrentTitleID == m_TitleInfo.m_nId)
            {
                m_Selected.alpha = 1;
            }
            else
            {
                m_Selected.alpha = 0;
            }
            m_LName.text = m_TitleInfo.m_strName;

            bool isGet = false;
            // Only unlock type 1 is checked, against the child's level; every other type shows as
            // locked. For example, a required level of 5 with a level 6 child is unlocked. A value
            // that fails to parse leaves the required level at 0, which always counts as met.
            if (m_TitleInfo.m_UnlockType == 1 && m_TitleCtrl != null)
            {
                uint childLevel = 0;
                uint.TryParse(m_TitleInfo.m_ChildLevel, out childLevel);
                isGet = m_TitleCtrl.ChildLevel >= childLevel ? true : false;
            }

            SetNotGetInfo(isGet);
        }
    }

    void SetNotGetInfo(bool isGet)
    {
        if (!isGet)
        {
            // Locked names use an RGB tint of 70, 152 and 219 out of 255, and unlocked names are
            // white. The lock sprite shows only when the title is locked.
            m_LName.color = new Color(70 / (float)255, 152 / (float)255, 219 / (float)255);
        }
        else
        {
            m_LName.color = Color.white;
        }
        UIUtils.SetActive(m_SpriteLock, !isGet);
    }
}
