using UnityEngine;

/// <summary>
/// 娱乐场房间列表
/// </summary>
public class AmusementHall_RoomList : MonoBehaviour
{
    /// <summary>
    /// 房间布局
    /// </summary>
    [SerializeField]
    private UIOverlappedGrid m_RoomGrid;

    /// <summary>
    /// 加载动画
    /// </summary>
    [SerializeField]
    private UISprite m_LoadingAni;


    [SerializeField]
    private BoxCollider m_LoadingBlock;

    /// <summary>
    /// 是否初始化
    /// </summary>
    private bool m_HasInit;

    /// <summary>
    /// 房间列表是否已初始化
    /// </summary>
    public bool HasInit
    {
        get { return m_HasInit; }
        set { m_HasInit = value; }
    }

    /// <summary>
    /// 是否加载中
    /// </summary>
    private bool m_Loading;

    /// <summary>
    /// 是否加载中
    /// </summary>
    public bool Loading
    {
        set
        {
            m_Loading = value;
            // The 30-second countdown only restarts when loading finishes, so a refresh can never
            // start while one is still loading.
            if (!m_Loading)
                m_RefreshTime = 30f;
            // The loading block's collider stops input during a load.
            m_LoadingAni.gameObject.SetActive(m_Loading);
            m_LoadingBlock.gameObject.SetActive(m_Loading);
        }
    }

    /// <summary>
    /// 刷新时间（倒计时）
    /// </summary>
    private float m_RefreshTime;

    void Update()
    {
        if (m_RefreshTime > 0)
        {
            m_RefreshTime -= Time.deltaTime;
            // The countdown fires once and then stays at or below zero until Loading is set to
            // false again.
            if (m_RefreshTime <= 0)
            {
                RefreshCurrent();
            }
        }
    }

    /// <summary>
    /// 重新显示布局
    /// </summary>
    public void ReinitList(int nPage)
    {
        // The flag is set here but not checked anywhere in this class. It exists for other code
        // through HasInit.
        m_HasInit = true;
        m_RoomGrid.InitGrid(nPage);
    }

    /// <summary>
    /// 显示房间列表
    /// </summary>
    public void ShowList()
    {
        m_RoomGrid.ShowGrid();
    }

    /// <summary>
    /// 刷新当前的房间数据
    /// </summary>
    public void RefreshCurrent()
    {
        m_RoomGrid.RefreshCell();
    }
}
