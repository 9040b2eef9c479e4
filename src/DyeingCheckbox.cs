/*
 * Lets the player pick a dye colour with hue, saturation and value sliders or from a grid of
 * preset swatches. Every slider change is reported as an RGB colour through the callback set by
 * SetArgus. Checking the checkbox shows the dye node and rebuilds the swatches from m_DefaultHSVs
 * through an item cache, then resizes the top background and moves the bottom and the panel to
 * fit. The current hue, saturation and value sit in three shared fields that both the sliders and
 * SetColor write, so each change converts all three together.
 */
using LoveDance.Client.Common;
using UnityEngine;

public class DyeingCheckbox : MonoBehaviour
{
    [SerializeField] private GameObject m_ShowNode;
    [SerializeField] private UICheckboxExtern m_Checkbox;
    [SerializeField] private UIGrid m_ColorGird;
    [SerializeField] private GameObject m_ColorItem;
    [SerializeField] private Transform m_ColorItemParent;
    [SerializeField] private UISlider m_HueSlider;
    [SerializeField] private UISlider m_SaturationSlider;
    [SerializeField] private UISlider m_ValueSlider;
    [SerializeField] private UILabel m_HueLbl;
    [SerializeField] private UILabel m_SaturationLbl;
    [SerializeField] private UILabel m_ValueLbl;
    [SerializeField] private GameObject m_TopBg;
    [SerializeField] private GameObject m_Bottom;
    [SerializeField] private float m_ExtraSpace;
    [SerializeField] private UIDraggablePanel m_DragPanel;
    [SerializeField] private Transform m_Dock;
    [SerializeField] private HSV[] m_DefaultHSVs;
    [SerializeField] private DyeingCtrl m_Ctrl;
    private ItemCache<DyeingColorItem> m_Cache;
    private Texture2D m_Tex2d;
    /// <summary>
    /// -1 marks that no colour has been set yet; SetColor or a slider overwrites these with values
    /// from 0 to 1.
    /// </summary>
    private float m_Hue = -1;
    private float m_Saturation = -1;
    private float m_Value = -1;
    private Callback<Color> m_Callback;

    /// <summary>
    /// Clears the sliders and unchecks the box, so the next SetArgus starts from a closed state.
    /// </summary>
    void OnDisable()
    {
        m_HueSlider.sliderValue = 0;
        m_SaturationSlider.sliderValue = 0;
        m_ValueSlider.sliderValue = 0;
        
        UIUtils.LabelShow(m_SaturationLbl, 0);
        UIUtils.LabelShow(m_ValueLbl, 0);
        
        if (m_Checkbox != null)
        {
            m_Checkbox.CheckedInstantly = false;
        }
    }

    #region 供外部使用的函数

    /// <summary>
    /// 参数
    /// </summary>
    public void SetArgus(Callback<Color> callback, Color color)
    {
        if (m_Callback != callback)
        {
            m_Callback = callback;
        }

        // The colour is applied before the checkbox is touched, so the sliders already hold it
        // when the swatch grid opens.
        SetColor(color);

        if (m_Checkbox != null)
        {
            // 已经是勾选不会触发OnClickDye所以自己主动触发
            if (m_Checkbox.isChecked)
                OnClickDye(true);
            else
                m_Checkbox.CheckedInstantly = true;
        }
    }

    public void SetColor(Color color)
    {
        // The sliders take the HSV parts directly in the range 0 to 1.
        ColorUtility.RGBToHSV(color, out m_Hue, out m_Saturation, out m_Value);

        m_HueSlider.sliderValue = m_Hue;
        m_SaturationSlider.sliderValue = m_Saturation;
        m_ValueSlider.sliderValue = m_Value;

        // Saturation and value show as rounded percentages; for example, 0.456 shows as 46.
        UIUtils.LabelShow(m_SaturationLbl, Mathf.Round(m_Saturation * 100));
        UIUtils.LabelShow(m_ValueLbl, Mathf.Round(m_Value * 100));
    }

    public void SaveColor(uint planId)
    {
        if (m_Ctrl != null)
        {
            m_Ctrl.SendSaveDyePlanMsg(planId);
        }
    }
    #endregion

    #region  UI
    void InitData()
    {
        if (m_Cache == null)
        {
            // The first call creates the cache; later calls reset it, so swatches are reused each
            // time the box is checked.
            m_Cache = new ItemCache<DyeingColorItem>(m_ColorItem, m_ColorItemParent);
        }
        else
        {
            m_Cache.ResetCache();
        }

        DyeingColorItem item = null;
        for (int i = 0; i < m_DefaultHSVs.Length; i++)
        {
            item = m_Cache.OccupyItem();
            if (item != null)
            {
                item.SetItem(m_DefaultHSVs[i], OnClickColorItem);
                item.name = i.ToString("00");
            }
        }

        m_ColorGird.Reposition();
        AdjustPos();
    }

    void AdjustPos()
    {
        if (m_TopBg != null)
        {
            var scale = m_TopBg.transform.localScale;
            var y = scale.y;
            // Row count is the ceiling of swatches over maxPerLine. For example, 10 swatches with
            // maxPerLine 4 give 9/4+1 = 3 rows, and zero swatches still give 1 row. maxPerLine
            // must be non-zero.
            var count = (m_DefaultHSVs.Length- 1) / m_ColorGird.maxPerLine + 1;
            scale.y = m_ColorGird.cellHeight * count + m_ExtraSpace;
            m_TopBg.transform.localScale = scale;

            if (m_Bottom != null)
            {
                // The bottom moves by the old height minus the new one, so a taller background
                // pushes it down by the same amount.
                m_Bottom.transform.localPosition += (y - scale.y)* Vector3.up;
            }
        }

        if (m_DragPanel != null && m_Dock != null)
        {
            var contentPos = m_DragPanel.cachedTransform.localPosition;
            var dockPos = m_Dock.localPosition;

            // Moves the panel content so its local position lines up with the dock.
            Vector3 offset = dockPos - contentPos;
            m_DragPanel.MoveRelative(offset, false);
        }
    }
    #endregion

    #region function
    void OnHueChange(float value)
    {
        m_Hue = value;
        // Hue is shown in degrees; for example, 0.5 shows as 180.
        UIUtils.LabelShow(m_HueLbl, Mathf.Round(value*360));

        HSVToRGB();
    }

    void OnSaturationChange(float s)
    {
        m_Saturation = s;
        UIUtils.LabelShow(m_SaturationLbl, Mathf.Round(s * 100));

        HSVToRGB();
    }

    void OnValueChange(float v)
    {
        m_Value = v;
        UIUtils.LabelShow(m_ValueLbl, Mathf.Round(v * 100));

        HSVToRGB();
    }

    private void HSVToRGB()
    {
        // Uses the latest value of all three fields, so changing one slider keeps the other two
        // parts.
        var color = ColorUtility.HSVToRGB(m_Hue, m_Saturation, m_Value);
        if (m_Callback != null)
        {
            m_Callback(color);
        }
    }

    void OnClickColorItem(HSV hsv)
    {
        ColorUtility.RGBToHSV(hsv.Hue, out m_Hue, out m_Saturation, out m_Value);
        m_HueSlider.sliderValue = m_Hue;
        m_SaturationSlider.sliderValue = m_Saturation;
        m_ValueSlider.sliderValue = m_Value;
    }

    void OnClickDye(bool isChecked)
    {
        // Unchecking only hides the node; the swatches stay until the next check rebuilds them.
        UIUtils.SetActive(m_ShowNode, isChecked);

        if (isChecked)
        {
            InitData();
        }
    }
    #endregion
}
