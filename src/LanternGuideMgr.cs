using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Lantern;

/// <summary>
/// The lantern guide: the tip of the current guide step (LanternData.CurentGuideSmallStep) shown
/// over what that step points at (a transform and its corners, seen through the step's camera).
/// Finishing the shown step moves the guide on; a stop hides it until it is shown again.
/// </summary>
public class LanternGuideMgr : MonoBehaviour
{
    [SerializeField]
    private GameObject m_GuideTip;

    private Dictionary<LanternGuideSmallStep, Camera> m_Cameras = new Dictionary<LanternGuideSmallStep, Camera>();
    private Dictionary<LanternGuideSmallStep, Transform> m_Targets = new Dictionary<LanternGuideSmallStep, Transform>();
    private int m_StageCameraDir = 0;

    public void AttachCamera(LanternGuideSmallStep step, Camera cam)
    {
        m_Cameras[step] = cam;
    }

    public void AttachTransform(LanternGuideSmallStep step, Transform trans, Transform[] tlbr)
    {
        m_Targets[step] = trans;
    }

    /// <summary>
    /// The map's camera went to another place: the stage the guide points at is seen from there.
    /// </summary>
    public void RefreshStageCameraDir(int cameraDir)
    {
        m_StageCameraDir = cameraDir;
    }

    /// <summary>
    /// Shows the current step's tip (forced: after a stop too), at its target when it has one.
    /// </summary>
    public void ShowCurrentGuide()
    {
        LanternGuideSmallStep step = LanternData.CurentGuideSmallStep;
        bool show = step != LanternGuideSmallStep.None && step != LanternGuideSmallStep.Finish;
        // The stage choosing step points at a stage on the map, so it waits for the map's camera.
        if (step == LanternGuideSmallStep.SingleChooseLv && m_StageCameraDir == 0)
        {
            show = false;
        }
        if (m_GuideTip != null)
        {
            m_GuideTip.SetActive(show);
            Transform target = null;
            if (show && m_Targets.TryGetValue(step, out target) && target != null)
            {
                m_GuideTip.transform.position = target.position;
            }
        }
    }

    /// <summary>
    /// Shows the current step's tip when it belongs to that big step; else hides it.
    /// </summary>
    public void ShowCurrentGuide(ELanternGuideBigStep bigStep)
    {
        if (LanternData.GetBigStep(LanternData.CurentGuideSmallStep) == bigStep)
        {
            ShowCurrentGuide();
        }
        else
        {
            OnGuideStop();
        }
    }

    /// <summary>
    /// The player did the step: when it is the current one the guide moves on and shows the next.
    /// </summary>
    public void FinishedGuide(LanternGuideSmallStep step)
    {
        if (LanternData.CurentGuideSmallStep == step)
        {
            LanternData.Go2NextGuide();
            ShowCurrentGuide();
        }
    }

    public void OnGuideStop()
    {
        if (m_GuideTip != null)
        {
            m_GuideTip.SetActive(false);
        }
    }
}
