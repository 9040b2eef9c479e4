/*
 * Counts the checked boxes among registered UICheckbox controls against a limit, which is 3 unless
 * SetChooseLimit changes it. Each registered box reports its state to OnStateChange. A normal
 * change moves the count and raises onCountChange. Checking a box while at the limit instead
 * raises onOverflow and unchecks that box. The Count setter raises onFullStateChange when the
 * count reaches the limit or drops from it.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Common;

public class GlobUI_CheckBoxCtrl : MonoBehaviour
{
    #region Property Propname="Count" 

    private int count = 0;
    /// <summary>
    /// Example with limit 3: going from 2 to 3 reports full, and going from 3 to 2 reports not
    /// full. Stored values are clamped to 0..4, one above the limit.
    /// </summary>
    private int Count
    {
        get { return count; }
        set
        {
            if (onFullStateChange != null)
            {
                //超限变未满
                if (count == chooseLimit && value < count)
                {
                    onFullStateChange(false);
                }
                    //数量满了
                else if (value == chooseLimit && count < chooseLimit)
                {
                    onFullStateChange(true);
                }
            }

            count = Mathf.Clamp(value, 0, chooseLimit + 1);
        }
    }
    #endregion
    /// <summary>
    /// Keeps each box's delegate so the same instance can later be removed with -=.
    /// </summary>
    private Dictionary<UICheckbox, UICheckbox.OnStateChange> m_CheckBoxCbDic;

    public Callback<int> onOverflow;
    public Callback<bool> onFullStateChange;
    public Callback<int, int> onCountChange;

    private int chooseLimit = 3;

    private void Awake()
    {
        InitChooseState();
    }
    #region API
    public void InitAllCheckBox()
    {
        if (m_CheckBoxCbDic != null)
        {
            foreach (UICheckbox ckbox in m_CheckBoxCbDic.Keys)
            {
                if (ckbox != null)
                    ckbox.isChecked = false;
            }
        }
        InitChooseState();
    }

    /// <summary>
    /// 限制选中数量
    /// </summary>
    /// <param name="chooseLimit">制选中数量</param>
    public void SetChooseLimit(int chooseLimit)
    {
        this.chooseLimit = chooseLimit;
    }

    /// <summary>
    /// 会覆盖UICheckbox上注册的OnStateChange回调函数
    /// </summary>
    public void RegistCheckBox(UICheckbox box)
    {
        if (m_CheckBoxCbDic == null)
        {
            m_CheckBoxCbDic = new Dictionary<UICheckbox, UICheckbox.OnStateChange>();
        }
        if (box != null && !m_CheckBoxCbDic.ContainsKey(box))
        {
            // The factory binds each delegate to its own box, so OnStateChange learns which box
            // changed.
            CallbackReturn<UICheckbox.OnStateChange,UICheckbox> hCb = (checkBox) => {
               return  (bool state) => { OnStateChange(checkBox, state); };
            };
            UICheckbox.OnStateChange dg = hCb(box); 
            box.onStateChange += dg;
            m_CheckBoxCbDic.Add(box, dg);
        }
    }
    public void UnRegistAllCheckBox()
    {
        if (m_CheckBoxCbDic != null)
        {
            foreach (UICheckbox ckbox in m_CheckBoxCbDic.Keys)
            {
                ckbox.onStateChange -= m_CheckBoxCbDic[ckbox];
            }
            m_CheckBoxCbDic.Clear();
        }
    }
    public void UnRegistCheckBox(UICheckbox box)
    {
        if (m_CheckBoxCbDic != null && m_CheckBoxCbDic.ContainsKey(box))
        {
            box.onStateChange -= m_CheckBoxCbDic[box];
            m_CheckBoxCbDic.Remove(box);
        }
    }
    #endregion

    #region inner function
    private void InitChooseState()
    {
        // Writes the field directly and bypasses the setter, so no onFullStateChange is raised on
        // reset.
        count = 0;
    }

    private void OnStateChange(UICheckbox box, bool state)
    {
        //已满
        if (Count == chooseLimit && state)
        {
            if (onOverflow != null) { onOverflow(chooseLimit); }
            // This takes the count to limit + 1. If a false state for this box then arrives, the
            // count drops back to the limit, and no not-full event is raised because neither
            // setter condition matches.
            Count++;
            box.isChecked = false;
        }
        else
        {
            Count += state ? 1 : -1;
            if (onCountChange!=null)
            {
                onCountChange(Count,chooseLimit);
            }

        }
    }
    #endregion
}
