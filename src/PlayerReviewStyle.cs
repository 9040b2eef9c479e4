/*
 * Loads every looped animation named in Param, then plays the first; Param must be set before
 * Play.
 */
using System.Collections;
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// 角色被展示（预览）时的表现：加载Param给的动作，循环播放第一个
/// </summary>
public class PlayerReviewStyle : PlayerStyle
{
    private IReviewStyleParam m_Param = null;

    public override PlayerStyleType StyleType
    {
        get
        {
            return PlayerStyleType.Review;
        }
    }

    public IReviewStyleParam Param
    {
        get { return m_Param; }
        set { m_Param = value; }
    }

    public void Play()
    {
        // Nothing starts without an owner and at least one name, which also keeps aniNames[0]
        // below valid.
        if (OwnerPlayer != null && m_Param != null && m_Param.LoopAnimations != null && m_Param.LoopAnimations.Length > 0)
        {
            OwnerPlayer.StartCoroutine(LoadAndPlay(m_Param.LoopAnimations));
        }
    }

    private IEnumerator LoadAndPlay(string[] aniNames)
    {
        for (int i = 0; i < aniNames.Length; i++)
        {
            IEnumerator itor = LoadNamedAnimation(aniNames[i], aniNames[i], WrapMode.Loop);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
        // All names are loaded before the first plays; the others stay on the body without being
        // played here.
        PlaySingleAnimation(aniNames[0]);
    }
}
