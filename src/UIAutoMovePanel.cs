/*
 * Scrolls a clipped panel continuously through a data array and wraps around endlessly. Items come
 * from a DragpanelItemCache, and RefreshIndex lays out two panel heights of rows plus m_CacheLine,
 * starting at a head index. Update moves the panel and its clip range together. Once more than a
 * panel height has scrolled, it rebuilds from a later index and shifts back by that height.
 */
using UnityEngine;


public class UIAutoMovePanel : MonoBehaviour
{
    [SerializeField]
    private GameObject m_Prefab;
    [SerializeField]
    private UISimpleGrid m_Grid;
    [SerializeField]
    private UIPanel m_Panel;

    [SerializeField]
    private Vector3 m_Offset = Vector3.zero;
    [SerializeField]
    private int m_CacheLine = 1;
    [SerializeField]
    private Vector2 m_MoveSpeed = Vector2.zero;

    public bool Play;

    private Vector4 m_Clipping = Vector4.zero;
    private DragpanelItemCache<UIAutoMoveItem> m_Cache;
    private int m_HeadIndex = 0;
    private object[] m_Data;

    private float m_CellHeight
    {
        get { return m_Grid == null ? 0 : m_Grid.CellHeight; }
    }

    private int PanelLine
    {
        get
        {
            // Rows that fit the clip height plus one for a partly visible row; for example, a 300
            // clip with 64 cells gives 4 + 1 = 5.
            return m_CellHeight > 0 ? (int)(m_Clipping.w / m_CellHeight) + 1 : 0;
        }
    }

    private void Awake()
    {
        if (m_Panel != null)
        {
            m_Clipping = m_Panel.clipRange;
        }
        ResetPanel();
    }

    [ContextMenu("ResetPanel")]
    public void ResetPanel()
    {
        if (m_Panel != null)
        {
            m_Panel.clipRange = m_Clipping;
            m_Panel.transform.localPosition = new Vector3(-m_Clipping.x, -m_Clipping.y);
        }
    }

    public void InitData(object[] datas)
    {
        m_Data = datas;
        RefreshIndex(0);
    }

    private void RefreshIndex(int index)
    {
        if (m_Grid == null)
        {
            return;
        }
        if (m_Cache == null)
        {
            m_Cache = new DragpanelItemCache<UIAutoMoveItem>(m_Prefab, m_Grid, m_Offset);
        }
        else
        {
            m_Cache.ResetCache();
        }
        if (m_Data == null || m_Data.Length <= 0)
        {
            return;
        }
        // Indices wrap by the data length; for example, 5 entries started at index 7 begin with
        // entry 2.
        m_HeadIndex = index % m_Data.Length;
        int totalLine = PanelLine * 2 + m_CacheLine;
        UIAutoMoveItem item = null;
        for (int i = 0; i < totalLine; i++)
        {
            item = m_Cache.OccupyItem();
            if (item == null)
            {
                Debug.LogError("UIAutoMoveGrid.InitData item can not be null");
                continue;
            }
            item.ReInit(m_Data[(i + index) % m_Data.Length]);
        }
    }

    private void Update()
    {
        if (Play)
        {
            MoveRelative(Time.deltaTime * m_MoveSpeed);
            float panelY = m_Panel.clipRange.y;
            // Triggers when the clip y is below zero and has dropped more than PanelLine cell
            // heights under its starting y. The layout is then rebuilt PanelLine entries further
            // on, and the panel is moved back by the same height.
            if (panelY < 0 && (panelY + m_CellHeight * PanelLine) - m_Clipping.y < 0)
            {
                RefreshIndex(PanelLine + m_HeadIndex);
                MoveRelative(m_CellHeight * PanelLine * Vector3.down);
                m_Panel.Refresh();
            }
        }
    }

    private void MoveRelative(Vector3 relative)
    {
        m_Panel.cachedTransform.localPosition += relative;
        Vector4 clip = m_Panel.clipRange;
        // The clip offset moves opposite to the transform, so the visible window stays in place
        // while the content slides.
        clip.x -= relative.x;
        clip.y -= relative.y;
        m_Panel.clipRange = clip;
    }    
}
