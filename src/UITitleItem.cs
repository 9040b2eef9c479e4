/*
 * Shows one row in the draggable title list: the title name, a highlight when it is the worn
 * title, and a lock with a tinted name when it is not yet obtained. The grid calls OnCellCreate
 * with the attached control and panel, then OnCellShow with a CTitleInfo. Clicking the preview
 * button asks the control to change title. While enabled, the row listens for "TITLE_SELECTED" so
 * that only the matching row stays highlighted.
 */
using LoveDance.Client.Common;
using UnityEngine;
using LoveDance.Client.Data.Title;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Logic.Title;

public class UITitleItem : DragpanelItem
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
    private UITitleCtrl m_TitleCtrl;
    private CTitleInfo m_TitleInfo;

    #region override_function
    void Awake()
    {
        // The highlight stays hidden until OnCellShow or a selection broadcast shows it.
        m_Selected.alpha = 0;
        if (m_PreviewBtn != null)
        {
            UIEventListener.Get(m_PreviewBtn).onClick = OnPreview;
        }
    }

    void OnEnable()
    {
        Messenger<uint>.AddListener("TITLE_SELECTED", OnSelected);
    }

    void SetNotGetInfo(bool isGet)
    {
        if (!isGet)
        {
            // Unobtained names are tinted blue (70, 152, 219 over 255) and the lock is shown;
            // obtained names are white with no lock.
            m_LName.color = new Color(70.0f / 255, 152.0f / 255, 219.0f / 255);
        }
        else
        {
            m_LName.color = Color.white;
        }
        m_SpriteLock.gameObject.SetActive(!isGet);
    }

    void OnPreview(GameObject btn)
    {
        // The control decides whether to send this title's id or 0.
        m_TitleCtrl.RequestChangeTitle(m_TitleInfo);
    }

    void OnDisable()
    {
        Messenger<uint>.RemoveListener("TITLE_SELECTED", OnSelected);
        // The listener is removed and the data dropped while the row is disabled; OnCellShow sets
        // the data again.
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

    #endregion

    #region DragPanelHandler
    void OnCellCreate(System.Collections.Generic.List<object> attachData)
    {
        // attachData follows the order used in UITitle_TitleList.Awake: the control first, then
        // the panel.
        m_TitleCtrl = (UITitleCtrl)attachData[0];
        UIDraggablePanel parentPanel = (UIDraggablePanel)attachData[1];
        if (m_DragContent == null)
        {
            m_DragContent = this.GetComponent<UIDragPanelContents>();
        }                 
        m_DragContent.draggablePanel = parentPanel;
    }

    void OnCellAdd()
    {
        GlobalFunc.SetFont(this.gameObject);
    }

    void OnCellShow(object data)
    {
        m_TitleInfo = (CTitleInfo)data;
        if (m_TitleInfo != null)
        {
            if (TitleData.CurrentTitle == m_TitleInfo.m_nId)
            {
                m_Selected.alpha = 1;
            }
            else
            {
                m_Selected.alpha = 0;
            }
            m_LName.text = m_TitleInfo.m_strName;
            // A nonzero FindTitleResult counts as obtained.
            SetNotGetInfo(TitleData.FindTitleResult(m_TitleInfo.m_nId) != 0);
        }
    }
    #endregion
}
