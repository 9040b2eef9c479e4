/*
 * Controls the light-effect tab of the dyeing window. Checking the tab swaps the visible nodes,
 * tells DyeingCtrl to switch to effect dyeing, fills the grid with effect entries for the current
 * cloth type, and selects the cached or default entry for the current cloth id. Items report
 * clicks back through ShowDyeingEffect. The default and cached items are found by scanning the
 * grid items against m_CurClothId, so SetClothType and m_CurClothId must be set before the tab is
 * checked.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Dyeing;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Data;
using UnityEngine;

public class LightEffectCheckbox : MonoBehaviour
{
	[SerializeField]
	private GameObject m_ShowNode;
	[SerializeField]
	private GameObject m_PartNode;
    [SerializeField]
    private DraggablePanelImp m_Imp;
    [SerializeField]
    private DyeingCtrl m_Ctrl;

    private List<DyeingEffectItem> m_DyeingEffectItemList;

    private DyeingEffectItem m_DefaultEffectItem;
    private DyeingEffectItem m_CachedEffectItem;
    private ItemCloth_Type m_ClothType = ItemCloth_Type.ItemCloth_Type_Begin;

    /// <summary>
    /// Set from outside; SetEffect matches default and cached entries against it.
    /// </summary>
    public uint m_CurClothId;

    public bool HaveCached
    {
        get
        {
            // Rescans on each read, so the result follows the current cloth id, unlike
            // HaveDefault, which reports the last scan.
            SetEffect();
            return m_CachedEffectItem != null;
        }
    }

    public bool HaveDefault
    {
        get
        {
            return m_DefaultEffectItem != null;
        }
    }

    private void InitData() //初始化Item的数据
    {
        List<CEffectDyeInfo> effectList = StaticData.EffectDyeDataMgr.GetEffectListByClothType(m_ClothType); //得到对应服饰的染色效果数据

        if (m_Imp != null) //初始化数据
        {
            m_Imp.RefreshGrid(effectList, this);

            m_DyeingEffectItemList = new List<DyeingEffectItem>();
            // GetComponentsInChildren without includeInactive returns only active items, so
            // inactive grid children are left out of the list.
            m_DyeingEffectItemList.AddRange(m_Imp.SimpleGrid.GetComponentsInChildren<DyeingEffectItem>());
            SetEffect();
        }
    }

    private void SetEffect() //找到该部位(服饰)的默认染色和已经保存
    {
        m_DefaultEffectItem = null;
        m_CachedEffectItem = null;
        DyeingEffectItem tmpItem = null;
        // A null list gives zero passes and leaves both results null. The scan stops once both are
        // found, so the last default or cached match seen up to that point is kept.
        for (int i = 0, iMax = m_DyeingEffectItemList == null ? 0 : m_DyeingEffectItemList.Count; i < iMax; ++i)
        {
            tmpItem = m_DyeingEffectItemList[i];
            if (tmpItem == null)
            {
                continue;
            }

            CEffectDyeInfo info = tmpItem.EffectDyeInfo;
            if (info == null)
            {
                continue;
            }

            if (info.IsDefault(m_CurClothId)) //如果是默认的。。。
            {
                m_DefaultEffectItem = tmpItem;
            }
            if (info.IsCached(m_CurClothId)) //如果是缓存的。。
            {
                m_CachedEffectItem = tmpItem;
            }

            if (m_DefaultEffectItem != null && m_CachedEffectItem != null)
            {
                break;
            }
        }
    }

    public void ResetCheckboxState() //全部重设为false
    {
        DyeingEffectItem tmpItem = null;
        for (int i = 0, iMax = m_DyeingEffectItemList == null ? 0 : m_DyeingEffectItemList.Count; i < iMax; ++i)
        {
            tmpItem = m_DyeingEffectItemList[i];
            if (tmpItem != null)
            {
                tmpItem.ResetCheckBoxState();
            }
        }
    }

    public void SetClothType(ItemCloth_Type type)
    {
        // Only InitData reads this, so a new type takes effect the next time the tab is checked.
        m_ClothType = type;
    }

    public void ShowDyeingEffect(CEffectDyeInfo info)
    {
        if (m_Ctrl != null) //调用界面脚本进行染色效果的展示
        {
            m_Ctrl.ShowDyeingEffect(info);
        }
    }

    public void ShowDefaultEffect() //设置默认的染色效果被选中
    {
        if (m_DefaultEffectItem != null)
        {
            m_DefaultEffectItem.m_Checkbox.CheckedInstantly = true;
        }
    }

    public void ShowCachedEffect() //设置已经缓存的染色效果被选中
    {
        // Falls back to the default entry, and when there is neither, unchecks every item.
        if(m_CachedEffectItem != null)
        {
            m_CachedEffectItem.m_Checkbox.CheckedInstantly = true;
        }
        else if (m_DefaultEffectItem != null)
        {
            m_DefaultEffectItem.m_Checkbox.CheckedInstantly = true;
        }
        else
        {
            ResetCheckboxState();
        }
    }

	void OnClickLight(bool isChecked)
	{
		UIUtils.SetActive(m_ShowNode, isChecked);
		UIUtils.SetActive(m_PartNode, !isChecked);

        if (m_Ctrl != null)
        {
            m_Ctrl.RefreshSelectDyeingState(isChecked ? DyeingType.Effect : DyeingType.Color);
        }

        if (isChecked) //如果是选中
        {
            InitData();

            // Unlike ShowCachedEffect, a missing default here leaves the checkboxes as they are.
            if (m_CachedEffectItem != null)
            {
                ShowCachedEffect();
            }
            else
            {
                ShowDefaultEffect();
            }
        }
	}
}
