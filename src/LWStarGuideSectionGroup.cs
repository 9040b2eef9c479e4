/*
 * Serializable record for one guide step: the step value, its arrow transform and the m_GuideTL_BR
 * transforms.
 */
using System;
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// 星探变身新手引导项数据
/// </summary>
[System.Serializable]
public class LWStarGuideSectionGroup
{
    public ELWStarGuideStep m_GuideStep;

    public Transform m_GuideArrow;

    public Transform[] m_GuideTL_BR;
}
