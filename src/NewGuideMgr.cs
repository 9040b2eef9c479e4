using UnityEngine;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Logic.Prefab;

/// <summary>
/// 新手引导管理器: shows the step of the new player's guide that a window is at, on the dock the
/// window gives for that step, and reports finished steps to the server.
/// </summary>
public class NewGuideMgr : MonoBehaviour
{
    /// <summary>
    /// The window's dock of each step of its guide, step 1 first; a step without a dock is a
    /// dialog step.
    /// </summary>
    [SerializeField]
    private FunctionGuideDock[] m_StepDocks;

    /// <summary>
    /// Dialog steps move forward when the "NewGuide_ShowGuideArrow" message says the dialog hid,
    /// as the star show guide's do. Each add needs a matching remove.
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
    /// 显示当前步骤. No message or table of the client holds the guide's texts, so the dock shows
    /// its marker with an empty text.
    /// </summary>
    public void ShowCurNewGuide()
    {
        DynamicPrefabMgr.Instance.FunctionGuide.Detach();
        FunctionGuideDock dock = GetDock(NewGuideData.m_CurrentStep);
        if (dock != null)
        {
            dock.ShowGuide(string.Empty, false, null, null);
        }
    }

    /// <summary>
    /// 完成某个引导步骤: only the step the player is at in the current guide counts, so a repeated
    /// call cannot push the guide forward twice.
    /// </summary>
    public void FinishiGuide(NewGuideStep guideType, byte step)
    {
        if (NewGuideData.m_NewGuideStep == guideType && NewGuideData.m_CurrentStep == step)
        {
            NewGuideData.NextGuideStep();
        }
    }

    private void OnHideGuideDialog()
    {
        if (!NewGuideData.m_GuideStepComplete && GetDock(NewGuideData.m_CurrentStep) == null)
        {
            FinishiGuide(NewGuideData.m_NewGuideStep, NewGuideData.m_CurrentStep);
        }
    }

    private FunctionGuideDock GetDock(byte step)
    {
        if (m_StepDocks != null && step >= 1 && step <= m_StepDocks.Length)
        {
            return m_StepDocks[step - 1];
        }
        return null;
    }
}
