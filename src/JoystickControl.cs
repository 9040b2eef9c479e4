/*
 * Provides an on-screen joystick: CreatePrefabJoystick builds the joystick object, from its own
 * prefab or from an older one, and hands it the UI camera, and JoystickControl turns presses and
 * drags into a clamped direction vector. On press or drag, SetJoystick reads the last touch,
 * stores its offset from the dock as Position and moves the knob toward the touch within the
 * background's radius; release, disable and destroy all reset both. Other code reads the vector
 * through the static Singletion and can subscribe to onMoved, which fires at the start of each
 * press.
 */
using UnityEngine;
using LoveDance.Client.Logic;

[System.Serializable]
public class CreatePrefabJoystick:CreatePrefab
{
    [SerializeField]
    private CreatePrefab m_PrefabOld;
    [SerializeField]
    private Camera m_Camera;

    public bool IsNew
    {
        get;
        set;
    }

    public override void CreateItemPrefab()
    {
        JoystickControl control = null;

        // The new path relies on the base class leaving the created object in m_Go; either path
        // that yields no JoystickControl skips Init, leaving m_CameraUI at its serialized value.
        if (IsNew)
        {
            base.CreateItemPrefab();
            if (m_Go != null)
                control = m_Go.GetComponent<JoystickControl>();
        }
        else
        {
            control = m_PrefabOld.CreateItemPrefab<JoystickControl>();
        }

        if (control == null)
            return;

        control.Init(m_Camera);
    }
}

/// <summary>
/// 摇杆组件
/// </summary>
public class JoystickControl:MonoBehaviour
{
    /// <summary>
    /// UI摄像机
    /// </summary>
    [SerializeField]
    private Camera m_CameraUI;

    /// <summary>
    /// 操作杆座
    /// </summary>
    [SerializeField]
    private Transform m_DotDockTran;

    /// <summary>
    /// 操作杆底座
    /// </summary>
    [SerializeField]
    private Transform m_BackgroundTran;

    /// <summary>
    /// 操作杆
    /// </summary>
    [SerializeField]
    private Transform m_ForgroundTran;

    /// <summary>
    /// 所有显示元件
    /// </summary>
    [SerializeField]
    private UIWidget[] m_Widgets;

    /// <summary>
    /// 选中颜色
    /// </summary>
    [SerializeField]
    private Color m_Press = Color.white;

    /// <summary>
    /// 释放颜色
    /// </summary>
    [SerializeField]
    private Color m_Release = Color.white;

    /// <summary>
    /// 操作杆移动的位置
    /// </summary>
    private Vector2 mPosition = Vector2.zero;

    /// <summary>
    /// 摇杆单类对象
    /// </summary>
    private static JoystickControl m_Instance = null;
    /// <summary>
    /// 摇杆单类对象
    /// </summary>
    public static JoystickControl Singletion { get { return m_Instance; } }

    /// <summary>
    /// 操作杆移动的位置
    /// </summary>
    public Vector2 Position
    {
        get { return mPosition; }
    }

    private void Awake()
    {
        // The most recently awakened instance becomes the singleton; OnDestroy sets it back to
        // null.
        m_Instance = this;
        // Falls back to every UIWidget under this object when none are assigned in the inspector,
        // so the press and release colours still apply.
        if (m_Widgets == null || m_Widgets.Length == 0)
            m_Widgets = GetComponentsInChildren<UIWidget>();

    }

    private void OnDestroy()
    {
        ResetJoystick();
        m_Instance = null;
    }

    /// <summary>
    /// Start
    /// </summary>
    void Start()
    {
        ResetJoystick();
        SetWidgetColor(m_Widgets, m_Release);
    }

    private void OnDisable()
    {
        ResetJoystick();
        SetWidgetColor(m_Widgets, m_Release);
    }

    /// <summary>
    /// 拖动
    /// </summary>
    /// <param name="delta">移动位置</param>
    private void OnDrag(Vector2 delta)
    {
        SetJoystick();
    }

    /// <summary>
    /// 按下
    /// </summary>
    /// <param name="bPressed">是否被按下</param>
    private void OnPress(bool bPressed)
    {
        if (bPressed)
        {
            // The callback fires before the position is updated, so subscribers still see the
            // Position from before this press, which is zero after a reset.
            if (onMoved != null)
                onMoved();

            // 响应控制
            SetJoystick();
            // 设置摇杆可见
            SetWidgetColor(m_Widgets, m_Press);
        }
        else
        {
            // 最后停止操作
            ResetJoystick();
            // 设置摇杆不可(半透明、隐藏)
            SetWidgetColor(m_Widgets, m_Release);
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="cam">摄像机</param>
    public void Init(Camera cam)
    {
        m_CameraUI = cam;
    }

    /// <summary>
    /// 设置摇杆可见/不可见
    /// </summary>
    private void SetWidgetColor(UIWidget[] widgets, Color color)
    {
        if (widgets != null)
        {
            UIWidget widget = null;
            for (int i = 0; i < widgets.Length; i++)
            {
                widget = widgets[i];
                if (widget == null)
                    continue;

                widget.color = color;
            }
        }
    }

    /// <summary>
    /// 复位操作杆
    /// </summary>
    private void ResetJoystick()
    {
        // 移动位置归0
        mPosition = Vector2.zero;
        // 操作杆归位
        m_ForgroundTran.position = m_DotDockTran.position;
    }

    /// <summary>
    /// 设置操作杆
    /// </summary>
    private void SetJoystick()
    {
        // 获得屏幕坐标
        Vector2 lastTouch = CommonLogicData.UnityLogic.GetLastTouchPosition();
        // 获得屏幕坐标
        Vector2 dot = (Vector2)m_CameraUI.WorldToScreenPoint(m_DotDockTran.position);

        // 改变位置
        ChangePosition(lastTouch, dot);
        // 跟随操作
        FollowForground(lastTouch, dot);
    }

    /// <summary>
    /// 改变位置
    /// </summary>
    /// <param name="lastTouch">拖拽位置</param>
    /// <param name="dot">操作杆位置</param>
    private void ChangePosition(Vector2 lastTouch, Vector2 dot)
    {
        // 记录差值
        mPosition = lastTouch - dot;
        // 边界过滤
        float magnitude = mPosition.magnitude;
        // Clamps the vector to length 1 in screen pixels, so any offset longer than one pixel
        // becomes a pure direction: a touch 30 px right and 40 px up gives (30, 40), length 50,
        // stored as (0.6, 0.8).
        if (magnitude > 1F)
        {
            mPosition = mPosition / magnitude;
        }
    }

    /// <summary>
    /// 操作杆跟随
    /// </summary>
    /// <param name="lastTouch">拖拽位置</param>
    /// <param name="dot">操作杆位置</param>
    private void FollowForground(Vector2 lastTouch, Vector2 dot)
    {
        Vector2 position = lastTouch;

        // Offsets the knob's local position by the scale difference between background and knob to
        // get a reference point; half the screen-space x distance to that point becomes the knob's
        // travel radius.
        Vector2 backgroundPos = m_ForgroundTran.localPosition + m_BackgroundTran.localScale - m_ForgroundTran.localScale;
        Vector2 screeDot = m_ForgroundTran.parent.TransformPoint(backgroundPos);
        Vector3 positionInScreen = m_CameraUI.WorldToScreenPoint(m_ForgroundTran.position);
        Vector2 distance = m_CameraUI.WorldToScreenPoint(screeDot) - positionInScreen;

        float radius = distance.x / 2F;
        Vector2 dirRaw = lastTouch - dot;
        float magnitude = dirRaw.magnitude;
        // Outside the radius the knob is pinned to the rim along the drag direction: with a touch
        // offset of (60, 80), length 100, and a radius of 50, the knob goes to dot + (30, 40).
        if (magnitude >= radius)
        {
            position = dirRaw * radius / magnitude + dot;
        }

        // 获得移动向量
        position = m_CameraUI.ScreenToWorldPoint(position);

        // 设置操作杆的位置
        Vector3 newPos = m_ForgroundTran.position;
        // Only x and y are copied back, so the knob keeps its own depth.
        newPos.x = position.x;
        newPos.y = position.y;

        m_ForgroundTran.position = newPos;
    }

    #region other

    public delegate void OnMoved();
    public OnMoved onMoved;

    /// <summary>
    /// 添加摇杆回调
    /// </summary>
    /// <param name="moved">摇杆回调</param>
    public void AddMoveCallBack(OnMoved moved)
    {
        // Uses delegate combination, so the same handler added twice runs twice and needs two
        // cancels to remove.
        onMoved += moved;
    }

    /// <summary>
    /// 取消摇杆回调
    /// </summary>
    /// <param name="moved">摇杆回调</param>
    public void CancelMoveCallBack(OnMoved moved)
    {
        onMoved -= moved;
    }
    #endregion
}
