/*
 * Runs the hot-activity picture carousel. It advances on its own about every five seconds while
 * idle, pages by one on a long enough horizontal drag, and reports a short tap on the current
 * picture to the activity control. m_index is the current picture, m_IsMoving blocks auto-advance
 * while a slide runs, and a drag stops the auto timer until release. Moving forward onto picture 0
 * rebuilds the grid from AllActivityData instead of sliding, and moving back onto the last picture
 * jumps instead of springing.
 */
using UnityEngine;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;
using System.Collections.Generic;
using System;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;

//图片列表
public class ActivityUI_PictureList : MonoBehaviour
{
    public int                                                  m_index;//第几张图片
    [SerializeField]
    ActivityControl                                             m_Control;
    [SerializeField]
    UIDraggablePanel                                            m_DragPanel;
    [SerializeField]
    UIDraggableGrid                                             m_PicGrid;


    [SerializeField]
    Vector3 m_Shifting = Vector3.zero;                          //扩展灰度的时候，要靠左一点
    [SerializeField]
    float   m_MinDragAmount = 50f;                              //拖动多远之后，才翻一页
    float   m_ChangeTime = 0f;                                  //等待下次切换的时间
    bool    m_StopMove = false;                                 //自动播放的时候，是否停止每次滑动
    bool    m_IsDrag = false;                                   //这次是否是拖拽
    bool    m_IsPress = false;                                  //这次是否长按住 
    float m_DragDuration = 0;                                   //拖拽持续时间：用来剔除那种短暂的拖动
    float m_PressDuration = 0;                                  //长按持续时间
    SpringPanel m_sp = null;

    private enum MoveDir : byte { None, Next, Previous };//滑动方向
    private MoveDir m_MoveDir = MoveDir.None;
    private List<HotActivityInfo> m_HotActivityList = new List<HotActivityInfo>();
    private bool m_IsMoving = false;

    void Awake()
    {
        // The offset and the attached control and list are set on the grid before InitPictureList
        // adds any data.
        m_PicGrid.InitOffset(m_Shifting);
        m_PicGrid.AttachData(m_Control);
        m_PicGrid.AttachData(this);
    }

    void Update()
    {
        if (m_IsPress)
        {
            m_PressDuration += Time.deltaTime;
        }
        else
        {
            // Auto-advance needs at least two pictures, no drag in progress and no slide running.
            if (m_HotActivityList.Count > 1 && m_StopMove == false && !m_IsMoving)
            {
                m_ChangeTime += Time.deltaTime;
                // The timer resets once its whole part reaches 5, so a page turns about every five
                // seconds; the last picture wraps to 0.
                if (m_ChangeTime != 0 && (int)m_ChangeTime == 5)
                {
                    m_ChangeTime = 0;                    
                    if (m_index < m_HotActivityList.Count-1)
                    {
                        ++m_index;
                    }
                    else
                    {
                        m_index = 0;
                    }

                    MovePicture(m_index);     
                }
            }
        }
    }


    void OnDrag(Vector2 delta)
    {
        // The direction is fixed by the first drag event of a gesture; later events only add
        // distance.
        if (m_IsDrag == false)
        {
            if (delta.x > 0)
            {
                // Dragging the same way as a slide that is already running clears the direction
                // and distance, so the release does not page again; a drag the other way halts the
                // running spring so the drag takes over.
                if (m_IsMoving && m_MoveDir == MoveDir.Previous)
                {
                    m_MoveDir = MoveDir.None;
                    m_DragDuration = 0;
                }
                else
                {
                    m_MoveDir = MoveDir.Previous;

                    if (m_sp != null)
                    {
                        m_sp.enabled = false;
                    }
                }
            }
            else if (delta.x < 0)
            {
                if (m_IsMoving && m_MoveDir == MoveDir.Next)
                {
                    m_MoveDir = MoveDir.None;
                    m_DragDuration = 0;
                }
                else
                {
                    m_MoveDir = MoveDir.Next;

                    if (m_sp != null)
                    {
                        m_sp.enabled = false;
                    }
                }
            }
            else
            {
                m_MoveDir = MoveDir.None;
                m_DragDuration = 0;
            }
        }

        m_IsDrag = true;
        // The distance is the sum of delta magnitudes and is checked against m_MinDragAmount on
        // release.
        m_DragDuration += delta.magnitude;


        StopMovePic();
    }

    void OnPress(bool pressed)
    {
        m_IsPress = pressed;

        if (pressed == false)
        {
            //左键短按，执行设置的方法
            if (m_IsDrag == false && m_PressDuration < 1f)
            {
                // An empty list or an out-of-range index sends OnActivateGift instead of a picture
                // click.
                if (m_HotActivityList.Count > 0 && m_index >= 0 && m_index < m_HotActivityList.Count )
                {
                    m_Control.SendMessage("OnClickPicture", m_HotActivityList[m_index].m_ActivityType, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    m_Control.SendMessage("OnActivateGift", SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (m_DragDuration > m_MinDragAmount && m_MoveDir != MoveDir.None)
            {
                // Paging wraps both ways: with 3 pictures, Next from 2 goes to 0 and Previous from
                // 0 goes to 2.
                int OldIndex = m_index;
                if (m_MoveDir == MoveDir.Next)
                {
                    m_index += 1;
                    if (m_index >= m_HotActivityList.Count)
                    {
                        m_index = 0;
                    }
                }
                else if (m_MoveDir == MoveDir.Previous)
                {
                    m_index -= 1;
                    if (m_index < 0)
                    {
                        m_index = m_HotActivityList.Count - 1;
                    }
                }

                if (m_index != OldIndex)
                {
                    MovePicture(m_index);    
                }
            }
            else if (m_IsMoving && m_sp != null && !m_sp.enabled)
            {
                // A drag that halted a running spring without paging resumes the slide to the
                // current picture.
                MovePicture(m_index);
            }

            // Drag and press state is cleared on every release, and auto-advance is allowed again.
            m_IsDrag = false;
            m_DragDuration = 0f;
            m_PressDuration = 0f;
            StartMovePic();
        }
    }

    void FinishMove()
    {
        m_IsMoving = false;
        m_MoveDir = MoveDir.None;
    }

    //图片滑动
    //当index == 0 的时候，初始化图片队列，二则确保不了流畅
    public void MovePicture(int index)
    {
        m_IsMoving = true;
        // Wrapping forward to 0 rebuilds the list, which also resets the panel to the start and
        // clears m_IsMoving.
        if (index == 0 && m_MoveDir != MoveDir.Previous)
        {
            InitPictureList();
        }
        else if (index == m_HotActivityList.Count - 1 && m_MoveDir == MoveDir.Previous)
        {
            // Moving back onto the last picture shifts the panel by -(CellWidth * index) from
            // where it is, then finishes at once without a spring.
            Vector3 pos = new Vector3(-(m_PicGrid.CellWidth * index), 0, 0);
            m_DragPanel.MoveRelative(pos, true);
            FinishMove();
        }
        else
        {
            // Other moves spring to an absolute x of -(CellWidth * index), for example -1200 for
            // index 2 with CellWidth 600; FinishMove runs when the spring ends.
            Vector3 pos = new Vector3(-(m_PicGrid.CellWidth * index), 0, 0);
            m_sp = SpringPanel.Begin(m_DragPanel.gameObject, pos, 10f);
            m_sp.onFinished = FinishMove;
        }
    }

    //初始化图片队列
    public void InitPictureList()
    {
        m_PicGrid.ClearData();
        m_PicGrid.RefreshGrid();
        m_DragPanel.ResetPosition();
        // The list reference is shared with AllActivityData, not copied, so later changes to that
        // list show up here.
        m_HotActivityList = AllActivityData.m_HotActList;
        int dataCnt = m_HotActivityList.Count;
        //设置cache数为图片总数目
        m_PicGrid.SetCacheLine(dataCnt);
        for (int i = 0; i < dataCnt; i++)
        {
            m_PicGrid.AddData(AllActivityData.m_HotActList[i]);
        }
        m_PicGrid.RefreshGrid();

        m_IsMoving = false;
    }

    //允许图片自动滚动
    public void StartMovePic()
    {
        m_StopMove = false;
    }

    //拖动图片时，停止其自动滚动
    public void StopMovePic()
    {
        m_StopMove = true;
        m_ChangeTime = 0;
    }

    /// <summary>
    /// Only the first picture of a matching type is selected and the timer is reset; the panel is
    /// not moved, and m_index stays unchanged when nothing matches.
    /// </summary>
    public void SetIndexByType(byte type)
    {
        for (int i = 0; i < m_HotActivityList.Count; i++)
        {
            if (type == m_HotActivityList[i].m_ActivityType)
            {
                m_index = i;
                m_ChangeTime = 0;
                break;
            }
        }
    }
}
