/*
 * Drop-down selector: options are kept as an index-to-text map, and RefreshUI rebuilds one
 * PopListItem per non-empty option into a grid, records them in coms by key, shows the current
 * option's text and scrolls the drag panel so that item lines up with the dock. Picking an entry
 * moves the highlight, fires the FSM "OnClick" event, stores CurIndex and sends the index to
 * target by method name. Open and close animation events switch m_SelfPanel on and off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic;
using LoveDance.Client.Network;

public class PopListPanel : MonoBehaviour
{
    [SerializeField]
    private GameObject target;
    [SerializeField]
    private string OnChangeSelectionFun;

    [SerializeField]
    private Vector3 m_Shifting = Vector3.zero;

    [SerializeField]
    private UIPanel m_popPanel;
    [SerializeField]
    private UIDraggablePanel m_dragPanel;
    [SerializeField]
    private Transform m_Dock;
    [SerializeField]
    private GameObject m_listItemPrefab;
    [SerializeField]
    private UISimpleGrid m_SimpleGrid;
    [SerializeField]
    private UIPanel m_SelfPanel;
    [SerializeField]
    private UILabel m_selectText;
    [SerializeField]
    private PlayMakerFSM m_playMaker;
    [SerializeField]
    private GameObject m_ArrowSprite;
    [SerializeField]
    private BoxCollider m_GridMode;
    /// <summary>
    /// Live items by option key, rebuilt on each RefreshUI; used to move the highlight and to find
    /// the current item for scrolling.
    /// </summary>
    Dictionary<int, PopListItem> coms = new Dictionary<int,PopListItem>();
    private Dictionary<int, string> options;
    
    public Action<PopListItem> RefreshItem { get; set; }
    /// <summary>
    /// Set in Start; before that, the option setters only store data and the first build waits for
    /// Start.
    /// </summary>
    private bool m_bStart = false;

    public Dictionary<int, string> OptionDic
    {
        set
        {
            options = value;
            // A null map is replaced with an empty one, so RefreshUI and the count check work on
            // it.
            if (options == null)
            {
                options = new Dictionary<int, string>();
            }
            if (m_bStart)
            {
                RefreshUI();
            }
        }
    }

    public List<string> OptionList
    {
        set
        {
            // Keys are renumbered 0, 1, 2 and so on, skipping null or empty strings; e.g. "A", "",
            // "B" gives 0 -> "A" and 1 -> "B". A null list only empties the map without redrawing.
            if (options == null)
            {
                options = new Dictionary<int, string>();
            }
            else
            {
                options.Clear();
            }
            if (value != null)
            {
                int iTempIndex = 0;
                for (int i = 0; i < value.Count; i++)
                {
                    if (!string.IsNullOrEmpty(value[i]))
                    {
                        options.Add(iTempIndex++, value[i]);
                    }
                }
                if (m_bStart)
                {
                    RefreshUI();
                }
            }
        }
    }
    /// <summary>
    /// Key of the selected option; set it before the build, as AddItem and RelocateMode both read
    /// it.
    /// </summary>
    public int CurIndex { get; set; }

    void Start()
    {
        m_bStart = true;
        RefreshUI();
    }
    private void RefreshUI()
    {
        // Unity's Destroy is deferred to the end of the frame, so the old children still exist
        // while the new ones are added.
        for (int i = 0; i < m_popPanel.transform.childCount; i++)
        {
            Destroy(m_popPanel.transform.GetChild(i).gameObject);
        }
        coms.Clear();
        PopListItem lastItem = null;
        m_SimpleGrid.DestoryItems();
        if (null != options)
        {
            foreach (var item in options)
            {
                if (!string.IsNullOrEmpty(item.Value))
                {
                    PopListItem scItem = AddItem(item.Key, item.Value);
                    lastItem = scItem;
                    if (null != scItem)
                    {
                        if (!coms.ContainsKey(item.Key))
                        {
                            coms.Add(item.Key, scItem);
                        }
                    }
                }
            }
        }
        //隐藏分割线
        if (null != lastItem)
        {
            lastItem.showSeprator = false;
            lastItem.RefreshUI();
        }
        // Runs after every item is added so the current item can be found in coms.
        RelocateMode(CurIndex);
        //隐藏下拉箭头及禁用点击响应
        if (null != options)
        {
            // With zero or one option there is nothing to choose, so the arrow is hidden and the
            // m_GridMode collider is disabled; with a null map neither is touched.
            if (options.Count <= 1)
            {
                UIUtils.SetActive(m_ArrowSprite, false);
                UIUtils.ColliderEnable(m_GridMode,false);
            }
            else
            {
                UIUtils.SetActive(m_ArrowSprite, true);
                UIUtils.ColliderEnable(m_GridMode, true);
            }
        }
    }

    /// <summary>
    /// Instantiates the prefab at its own local pose, wires it to OnSelect and adds it to the grid;
    /// returns null and destroys the object when it carries no PopListItem.
    /// </summary>
    private PopListItem AddItem(int index, string name)
    {
        PopListItem item = null;
        GameObject itemObj = (GameObject)Instantiate(m_listItemPrefab,
                         m_listItemPrefab.transform.localPosition,
                         m_listItemPrefab.transform.localRotation);
        // The shown text is set before any null check, so the current option's label appears even
        // if its item cannot be built.
        if (index == CurIndex)
        {
            m_selectText.text = name;
        }
        if (itemObj == null)
        {
            return null;
        }
        GlobalFunc.SetFont(itemObj);

        PopListItem com = itemObj.GetComponent<PopListItem>();
        if (null != com)
        {
            com.OnSelect = OnSelect;
            com.IsCur = CurIndex == index;
            com.Index = index;
            com.ItemName = name;
            com.showSeprator = true;
            com.RefreshUI();
            // Lets the owner restyle each item after its default refresh and before it enters the
            // grid.
            if (null != RefreshItem)
            {
                RefreshItem(com);
            }
            m_SimpleGrid.AddItemToGrid(itemObj, m_Shifting);
            item = com;
        }
        if (null == item)
        {
            Destroy(itemObj);
        }
        return item;
    }

    /// <summary>
    /// Converts the item and dock positions into the drag panel's local space and moves the panel
    /// by the difference, then clamps it to its bounds; e.g. item at y -120 and dock at y 0 gives a
    /// move of +120, cut back if that passes the content edge. Unknown keys do nothing.
    /// </summary>
    private void RelocateMode(int index)
    {
        if (null != coms && coms.ContainsKey(index) && null != coms[index])
        {
            Vector3 itemInDragCoord = m_dragPanel.cachedTransform.InverseTransformPoint(coms[index].transform.position);
            Vector3 targetInDragCoord = m_dragPanel.cachedTransform.InverseTransformPoint(m_Dock.position);
            Vector3 delta = targetInDragCoord - itemInDragCoord;
            m_dragPanel.MoveRelative(delta);
            m_dragPanel.RestrictWithinBounds(true);

        }
    }

    void OnSelect(int index)
    {
        // Picking the current index again does nothing. For a new index the text and highlights
        // change only if it exists in options, but the FSM event, CurIndex update and message
        // always happen.
        if (CurIndex != index)
        {
            if (null != options && options.ContainsKey(index))
            {
                m_selectText.text = options[index];
                if (null != coms)
                {
                    //刷新待选、当前状态
                    if (coms.ContainsKey(index))
                    {
                        coms[index].IsCur = true;
                        coms[index].RefreshUI();
                    }
                    // CurIndex still holds the old selection here, which is why it is assigned
                    // only after this swap.
                    if (coms.ContainsKey(CurIndex))
                    {
                        coms[CurIndex].IsCur = false;
                        coms[CurIndex].RefreshUI();
                    }
                }
            }
            m_playMaker.Fsm.Event("OnClick");
            CurIndex = index;
            // The new index is the single argument passed to the receiver method.
            target.SendMessage(OnChangeSelectionFun, index, SendMessageOptions.DontRequireReceiver);
        }
    }

    void OnTanchuFinishEvent()
    {
        // Enables m_SelfPanel, then scrolls back to the current item.
        SetPanelState(true);
        RelocateMode(CurIndex);
    }

    void OnSuojinFinishEvent()
    {
        // Disables m_SelfPanel.
        SetPanelState(false);
    }

    void SetPanelState(bool stat)
    {
        m_SelfPanel.enabled = stat;
    }
}
