/*
 * Drives the star-show tutorial. StarShowData holds the current step and decides when to advance
 * or revert, while this component maps each step to a FunctionGuideDock assigned in the inspector
 * and displays it. BuildeDic must run before GetGuide can return anything, because the lookup is
 * filled only from m_GuideArr there. Each display first detaches the shared function guide, then
 * either broadcasts a dialog message or shows the step's dock. Steps advance through FinishiGuide
 * with the current step, through OnGuideContinue, or through the arrow message while the listener
 * is registered and a dialog step is current.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.StarShow;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Logic.Prefab;

/// <summary>
/// 明星秀新手引导管理器
/// </summary>
public class StarShowGuideMgr : MonoBehaviour,IFunctionHandler
{
    [SerializeField]
    private StarShowGuide[] m_GuideArr;
    /// <summary>
    /// Filled only by BuildeDic and null until then, so before the first build GetGuide returns
    /// null for every step.
    /// </summary>
    private Dictionary<StarShowGuideStep, FunctionGuideDock> m_GuideDic;

    [Serializable]
    private class StarShowGuide
    {
        [SerializeField]
        private StarShowGuideStep m_Step;
        [SerializeField]
        private FunctionGuideDock m_Dock;

        public StarShowGuideStep Step { get { return m_Step; } }
        public FunctionGuideDock Dock { get { return m_Dock; } }
    }

    /// <summary>
    /// While registered, each "NewGuide_ShowGuideArrow" message goes to OnHideGuideDialog, which
    /// advances the guide only when the current step is a dialog step.
    /// </summary>
    public void AddHideGuideDialogListener()
    {
        Messenger.AddListener("NewGuide_ShowGuideArrow", OnHideGuideDialog);
    }

    public void RemoveHideGuideDialogListener()
    {
        Messenger.RemoveListener("NewGuide_ShowGuideArrow", OnHideGuideDialog);
    }

    /// <summary>
    /// 生成引导字典
    /// </summary>
    public void BuildeDic()
    {
        if (m_GuideArr != null)
        {
            StarShowGuide item = null;
            StarShowGuideStep step = StarShowGuideStep.None;
            // Clearing the existing dictionary instead of keeping old entries lets BuildeDic be
            // called again without stale mappings.
            if (m_GuideDic == null)
            {
                m_GuideDic = new Dictionary<StarShowGuideStep, FunctionGuideDock>();
            }
            else
            {
                m_GuideDic.Clear();
            }
            for (int i = 0; i < m_GuideArr.Length; i++)
            {
                item = m_GuideArr[i];
                if (item != null)
                {
                    step = item.Step;
                    // The first entry for a step wins. Later duplicates are logged and ignored, so
                    // two entries for TabAnn keep the earlier dock.
                    if (!m_GuideDic.ContainsKey(step))
                    {
                        m_GuideDic.Add(step, item.Dock);
                    }
                    else
                    {
                        Debug.LogWarning("StarShowGuideMgr.BuildeDic m_GuideDic contain key: " + step);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 显示当前步骤
    /// </summary>
    public void ShowCurGuide()
    {
        this.ShowGuide(StarShowData.CurGuideStep);
    }

    /// <summary>
    /// 完成某个引导步骤
    /// </summary>
    /// <param name="step"></param>
    public void FinishiGuide(StarShowGuideStep step)
    {
        // Only the current step can be finished. A call for any other step is ignored, so the
        // sequence cannot skip ahead.
        if (StarShowData.CurGuideStep == step)
        {
            this.OnGuideContinue();
        }
    }

    private void ShowGuide(StarShowGuideStep step)
    {
        // Detaching first keeps the previous step's guide from lingering when the new step is a
        // dialog or has no dock.
        DynamicPrefabMgr.Instance.FunctionGuide.Detach();
        string content = StarShowData.GetGuideTips(step);
        // Dialog steps are sent as a broadcast with the NPC key and the tip text instead of using
        // a dock.
        if (StarShowData.IsGuidingDialog(step))
        {
            Messenger<string, string>.Broadcast(
                "NewGuide_ShowGuideDialog",
                "yd_npc_2",
                content,
                MessengerMode.DONT_REQUIRE_LISTENER);
        }
        else
        {
            FunctionGuideDock dock = this.GetGuide(step);
            // A step with no mapped dock shows nothing, though the shared guide has already been
            // detached.
            if (dock != null)
            {
                dock.ShowGuide(content, false, this, null);
            }
        }
    }

    /// <summary>
    /// 继续下一步
    /// </summary>
    public void OnGuideContinue()
    {
        // The shared step is advanced before ShowGuide runs, so the next step is the one
        // displayed.
        StarShowData.GoToNextGuide();
        this.ShowGuide(StarShowData.CurGuideStep);
    }

    /// <summary>
    /// 停止引导
    /// </summary>
    public void OnGuideStop()
    {

    }

    /// <summary>
    /// 对话框隐藏回调
    /// </summary>
    private void OnHideGuideDialog()
    {
        // Non-dialog steps ignore the arrow message, so this path advances the guide only out of a
        // dialog step.
        if (StarShowData.IsGuidingDialog(StarShowData.CurGuideStep))
        {
            this.OnGuideContinue();
        }
    }

    /// <summary>
    /// 恢复到引导状态
    /// </summary>
    /// <param name="step"></param>
    public void RevertGuide(StarShowGuideStep step)
    {
        // The step is shown again only when StarShowData accepts the revert; otherwise nothing
        // changes.
        if (StarShowData.TryRevertGuide(step))
        {
            this.ShowGuide(StarShowData.CurGuideStep);
        }
    }

    /// <summary>
    /// 获取引导
    /// </summary>
    /// <param name="step"></param>
    /// <returns></returns>
    public FunctionGuideDock GetGuide(StarShowGuideStep step)
    {
        if (m_GuideDic != null && m_GuideDic.ContainsKey(step))
        {
            return m_GuideDic[step];
        }
        return null;
    }

    /// <summary>
    /// 切换页签
    /// </summary>
    /// <param name="tabType"></param>
    public void SwitchTab(StarShowTabType tabType)
    {
        // During the agent-tab step, choosing the agent tab finishes it and any other tab reverts
        // to it. The announcement step follows the same rule with its own tab.
        if (StarShowData.IsGuidingAgent())
        {
            if (tabType == StarShowTabType.Agent)
            {
                this.FinishiGuide(StarShowGuideStep.TabAgent);
            }
            else
            {
                this.RevertGuide(StarShowGuideStep.TabAgent);
            }
        }
        else if (StarShowData.IsGuidingAnn())
        {
            if (tabType == StarShowTabType.Announce)
            {
                this.FinishiGuide(StarShowGuideStep.TabAnn);
            }
            else
            {
                this.RevertGuide(StarShowGuideStep.TabAnn);
            }
        }
        else if (StarShowData.IsGuidingMall() && tabType != StarShowTabType.Announce)
        {
            FunctionGuideDock guide = this.GetGuide(StarShowGuideStep.TabAnn);
            if (guide != null)
            {
                guide.ShowGuide(SystemTips.GetTipsContent("StarShow_Guide_FollowMe"), false, this, null);
            }
        }
    }
}
