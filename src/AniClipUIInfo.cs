/*
 * Holds serialized animation clip settings (clip name, wrap mode, layer and weight) that are set
 * in the Unity inspector. It exposes them read-only through the IAniClipInfo properties and has no
 * setters.
 */
using System;
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// 播放动画数值
/// </summary>
[Serializable]
public class AniClipUIInfo : IAniClipInfo
{
    [SerializeField]
    private string m_ClipName;
    [SerializeField]
    private WrapMode m_WrapMode;
    [SerializeField]
    private int m_Layer;
    [SerializeField]
    private float m_Weight;

    public string ClipName
    {
        get { return m_ClipName; }
    }

    public WrapMode AniWrapMode
    {
        get { return m_WrapMode; }
    }

    public int Layer
    {
        get { return m_Layer; }
    }

    public float Weight
    {
        get { return m_Weight; }
    }
}
