/*
 * Serializable helper that shows a star rating on a fixed row of sprites, using one sprite name
 * for lit stars and another for unlit ones.
 */
using System;
using UnityEngine;

/// <summary>
/// 明星精灵数据
/// </summary>
[Serializable]
public class StarSpriteHelp
{
    [SerializeField]
    private UISprite[] m_Stars;
    [SerializeField]
    private string m_EnableName;
    [SerializeField]
    private string m_DisableName;

    /// <summary>
    /// 设置星级(1-5)
    /// </summary>
    /// <param name="level">专辑星级</param>
    public void SetStars(int level)
    {
        if (m_Stars != null)
        {
            UISprite curStar = null;
            int imax = m_Stars.Length;
            for (int i = 0; i < imax; i++)
            {
                curStar = m_Stars[i];
                if (curStar != null)
                {
                    // Example with 5 sprites and level 3: indices 0–2 get the enabled sprite, and
                    // 3 and 4 get the disabled sprite if the atlas has it, otherwise they are
                    // hidden. A level of 0 or less affects every star the same way, and a level
                    // above the array length lights all of them.
                    if (i < level)
                    {
                        curStar.spriteName = m_EnableName;
                        curStar.gameObject.SetActive(true);
                    }
                    else if (curStar.atlas != null && curStar.atlas.GetSprite(m_DisableName) != null)
                    {
                        curStar.spriteName = m_DisableName;
                        curStar.gameObject.SetActive(true);
                    }
                    else
                    {
                        curStar.gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
