using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Logic.WeddingBlessCard;

/// <summary>
/// The bless card guide on the personal board: one pointer per guide step (by the step of
/// BlessCardData), shown while the guide runs and hidden when its dialog is closed.
/// </summary>
public class BlessCardGuideMgr : MonoBehaviour
{
    [SerializeField]
    private GameObject[] m_StepPointers = null;

    private Dictionary<int, GameObject> m_StepDic = null;

    private bool m_Running = false;

    /// <summary>
    /// Numbers the pointers by their guide step.
    /// </summary>
    public void BuildeDic()
    {
        m_StepDic = new Dictionary<int, GameObject>();
        if (m_StepPointers != null)
        {
            for (int i = 0; i < m_StepPointers.Length; i++)
            {
                m_StepDic[i] = m_StepPointers[i];
            }
        }
    }

    /// <summary>
    /// The guide's dialog closing ("NewGuide_ShowGuideArrow", as the star show guide hears it)
    /// moves the guide to its next step.
    /// </summary>
    public void AddHideGuideDialogListener()
    {
        Messenger.AddListener("NewGuide_ShowGuideArrow", OnHideGuideDialog);
    }

    public void RemoveHideGuideDialogListener()
    {
        Messenger.RemoveListener("NewGuide_ShowGuideArrow", OnHideGuideDialog);
    }

    private void OnHideGuideDialog()
    {
        if (m_Running)
        {
            BlessCardData.GoToNextGuide();
            OnGuideContinue();
        }
    }

    /// <summary>
    /// Shows the pointer of the current step alone.
    /// </summary>
    public void OnGuideContinue()
    {
        if (m_StepDic == null)
        {
            BuildeDic();
        }
        m_Running = true;
        foreach (KeyValuePair<int, GameObject> pair in m_StepDic)
        {
            UIUtils.SetActive(pair.Value, pair.Key == BlessCardData.s_GuideStep);
        }
    }

    public void OnGuideStop()
    {
        m_Running = false;
        if (m_StepDic != null)
        {
            foreach (GameObject pointer in m_StepDic.Values)
            {
                UIUtils.SetActive(pointer, false);
            }
        }
    }
}
