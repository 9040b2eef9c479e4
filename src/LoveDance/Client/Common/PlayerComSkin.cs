/*
 * Tints the renderers of a character's parts with one skin color. It keeps the array of per-part
 * object lists it was built with, not a copy. The setter walks every list as it is at that moment,
 * so parts added to the lists later get the color only when SkinColor is set again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 给角色各部件的渲染物体上肤色：设置时染上当时列表里的部件，之后挂上的部件要再设置一次
    /// </summary>
    public class PlayerComSkin
    {
        /// <summary>
        /// The caller's array itself. Changes the caller makes to its lists are seen at the next
        /// set, but the array must not be null, or the setter throws.
        /// </summary>
        private List<GameObject>[] m_RenderLists = null;

        public PlayerComSkin(List<GameObject>[] renderLists)
        {
            m_RenderLists = renderLists;
        }

        public Color SkinColor
        {
            set
            {
                // Writes only; there is no getter, so the current color cannot be read back here.
                for (int i = 0; i < m_RenderLists.Length; i++)
                {
                    List<GameObject> renderList = m_RenderLists[i];
                    // A null entry means a part with no list and is skipped.
                    if (renderList == null)
                    {
                        continue;
                    }

                    for (int j = 0; j < renderList.Count; j++)
                    {
                        GameObject part = renderList[j];
                        // Objects destroyed or without a renderer are skipped; Unity's == treats a
                        // destroyed object as null.
                        if (part != null && part.renderer != null)
                        {
                            // Reading renderer.material gives the object its own material
                            // instance, so only this part's color changes, not a shared material.
                            part.renderer.material.color = value;
                        }
                    }
                }
            }
        }
    }
}
