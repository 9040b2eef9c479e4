/*
 * Shows a child's experience, mood and fatigue as scaled bars and "value/target" labels, using the
 * config for the child's level. ShowValueProgress stores the attributes and looks up the level
 * config. It sets m_NeedExp to the config's UpperLimit below the maximum level, or leaves it at
 * -1. It then calls SetProgress and InitValueLabel, and both do nothing unless the config and the
 * attributes are present. CloseValueTips unchecks the close checkboxes, either instantly or
 * gradually.
 */
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Network.Child;
using UnityEngine;

/// <summary>
/// 宝宝状态界面
/// </summary>
public class ChildGrowUpValue : MonoBehaviour
{
    [SerializeField]
    private UISprite m_ExpProgress;
    [SerializeField]
    private UISprite m_MoodProgress;
    [SerializeField]
    private UISprite m_FatigueProgress;
    /// <summary>
    /// Full bar length, written straight into localScale.x when a value reaches its target.
    /// </summary>
    [SerializeField]
    private float m_AllLength;
    [SerializeField]
    private UILabel m_Explabel;
    [SerializeField]
    private UILabel m_Moodlabel;
    [SerializeField]
    private UILabel m_FatigueLabel;
    [SerializeField]
    private UICheckboxExtern[] m_CloseCheckBoxArr;
    [SerializeField]
    private UISprite m_MoodLevelSprite;

    private ChildAttr m_CurChildAttr;
    private LoveDance.Client.Data.Child.ChildLevelConfig m_CurLevelData;
    /// <summary>
    /// Stays -1 at maximum level or when no config is found. SetProgressPar treats a target of 0 or
    /// less as a full bar.
    /// </summary>
    private float m_NeedExp;

    public void ShowValueProgress(ChildAttr attr)
    {
        m_CurChildAttr = attr;
        m_NeedExp = -1;
        // The do/while(false) lets each break skip the remaining lookups while still reaching
        // SetProgress and InitValueLabel. With a null attr, m_CurLevelData keeps its old value,
        // but both calls also require m_CurChildAttr, so nothing is drawn.
        do
        {
            if (attr == null) break;
            ushort level = attr.ChildLevel;
            m_CurLevelData = StaticData.ChildDataMgr.GetConfigByLevel(level);
            if (m_CurLevelData == null) break;
            if (level < StaticData.ChildDataMgr.MaxChildLevel)
            {
                m_NeedExp = m_CurLevelData.UpperLimit;
            }
        }
        while (false);
        SetProgress();
        InitValueLabel();
    }

    private void SetMoodLevelSprite(float currentValue)
    {
        // Any level other than 2 or 3 uses the same sprite as level 1.
        ushort level = StaticData.ChildDataMgr.MoodLevel(currentValue);
        string spriteName = string.Empty;
        switch (level)
        {
            case 1:
                spriteName = "t_dl";
                break;
            case 2:
                spriteName = "t_yb";
                break;
            case 3:
                spriteName = "t_xf";
                break;
            default:
                spriteName = "t_dl";
                break;
        }
        UIUtils.SpriteShow(m_MoodLevelSprite, spriteName);
    }

    private void SetProgress()
    {
        if (m_CurLevelData != null && m_CurChildAttr != null)
        {
            SetProgressPar(m_CurChildAttr.ChildExp, m_NeedExp, m_ExpProgress, m_AllLength);
            SetProgressPar(m_CurChildAttr.FatigueValue, m_CurLevelData.FatigueValue, m_FatigueProgress, m_AllLength);
            SetProgressPar(m_CurChildAttr.MoodVlaue, m_CurLevelData.MoodVlaue, m_MoodProgress, m_AllLength);
            SetMoodLevelSprite(m_CurChildAttr.MoodVlaue);
        }
    }

    private void SetProgressPar(float currentValue, float targetValue, Component component, float maxLength)
    {
        Transform target = (component != null) ? component.transform : null;
        if (target == null) return;
        // Example with maxLength 200: current 30 against target 120 gives 30*200/120 = 50, which
        // is ceiled to 50. A current value above the target clamps to 200. A target of 0 or less
        // gives the full 200.
        float length = (targetValue > 0) ? Mathf.Ceil(Mathf.Clamp(currentValue * maxLength / targetValue, 0, maxLength)) : maxLength;
        // A bar that would have zero length is hidden instead of being scaled to 0.
        if (length <= 0)
        {
            UIUtils.SetActive(target, false);
            return;
        }
        Vector3 localScale = target.localScale;
        localScale.x = length;
        target.localScale = localScale;
        UIUtils.SetActive(target, true);
    }

    private void InitValueLabel()
    {
        if (m_CurLevelData != null && m_CurChildAttr != null)
        {
            if (m_Explabel != null)
            {
                // At maximum level m_NeedExp is -1, so the "full" tip replaces the ratio.
                if (m_CurChildAttr.ChildLevel >= StaticData.ChildDataMgr.MaxChildLevel)
                {
                    m_Explabel.text = SystemTips.GetTipsContent("ChildGrowUp_ValueGapFull");
                }
                else
                {
                    m_Explabel.text = SystemTips.GetTipsContent("ChildGrowUp_ValueGap", m_CurChildAttr.ChildExp, m_NeedExp);
                }
            }
            if (m_Moodlabel != null)
            {
                m_Moodlabel.text = SystemTips.GetTipsContent("ChildGrowUp_ValueGap", m_CurChildAttr.MoodVlaue, m_CurLevelData.MoodVlaue);
            }
            if (m_FatigueLabel != null)
            {
                m_FatigueLabel.text = SystemTips.GetTipsContent("ChildGrowUp_ValueGap", m_CurChildAttr.FatigueValue, m_CurLevelData.FatigueValue);
            }
        }
    }

    public void CloseUI()
    {
        UIUtils.SetActive(this, false);
    }

    public void CloseValueTips(bool isInstantly)
    {
        var array = m_CloseCheckBoxArr;
        UICheckboxExtern checkBox;
        Transform originTrans;
        // Runs from the last element down. A null array starts the index at -1, so the loop body
        // never runs.
        for (int i = (array != null ? array.Length - 1 : -1); i >= 0; --i)
        {
            checkBox = array[i];
            if (checkBox == null) continue;

            originTrans = checkBox.radioButtonRoot;
            // radioButtonRoot is cleared during the uncheck and restored afterwards, so the
            // uncheck runs with no radio root set.
            checkBox.radioButtonRoot = null;

            // isInstantly picks between CheckedInstantly and CheckedGradually for setting the
            // checkbox to false.
            if (isInstantly)
            {
                checkBox.CheckedInstantly = false;
            }
            else
            {
                checkBox.CheckedGradually = false;
            }

            checkBox.radioButtonRoot = originTrans;
        }
    }
}
