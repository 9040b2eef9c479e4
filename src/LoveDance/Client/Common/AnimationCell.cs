/*
 * Wraps the Animation component of a target, adding one when it is missing. It records the name of
 * every clip added through it, so Rewind can reset them all and DestroyClip can forget them. Each
 * call checks the component or the clip first, so a cell built with a null target does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 角色身体上的动画组件：按名字添加、播放、重置和删除动画片段
    /// </summary>
    public class AnimationCell
    {
        private Animation m_Animation = null;
        /// <summary>
        /// Holds the names added by AddClip, each listed once. Rewind() walks this list and
        /// DestroyClip removes from it.
        /// </summary>
        private List<string> m_ClipNames = new List<string>();

        public AnimationCell(GameObject target)
        {
            if (target != null)
            {
                m_Animation = target.GetComponent<Animation>();
                if (m_Animation == null)
                {
                    // Makes sure a target always ends up with an Animation, so the playback calls
                    // have something to act on.
                    m_Animation = target.AddComponent<Animation>();
                }
            }
        }

        public Animation Animation
        {
            get { return m_Animation; }
        }

        public void AddClip(AnimationClip clip, string name, WrapMode wrapMode, int layer)
        {
            // The shorter overloads fill in a weight of 1 and a speed of 1.
            AddClip(clip, name, wrapMode, layer, 1.0f, 1.0f);
        }

        public void AddClip(AnimationClip clip, string name, WrapMode wrapMode, int layer, float weight)
        {
            AddClip(clip, name, wrapMode, layer, weight, 1.0f);
        }

        /// <summary>
        /// 没有片段时不添加
        /// </summary>
        public void AddClip(AnimationClip clip, string name, WrapMode wrapMode, int layer, float weight, float speed)
        {
            if (m_Animation == null || clip == null || string.IsNullOrEmpty(name))
            {
                return;
            }
            m_Animation.AddClip(clip, name);
            // A name that is added again is not listed a second time, so the single Remove in
            // DestroyClip clears it.
            if (!m_ClipNames.Contains(name))
            {
                m_ClipNames.Add(name);
            }
            // The wrap mode, layer, weight and speed are set on the state after it is added, and
            // only when that state exists under the given name.
            AnimationState state = m_Animation[name];
            if (state != null)
            {
                state.wrapMode = wrapMode;
                state.layer = layer;
                state.weight = weight;
                state.speed = speed;
            }
        }

        public AnimationClip GetClip(string name)
        {
            return m_Animation != null ? m_Animation.GetClip(name) : null;
        }

        public void CrossFade(string name)
        {
            // Unknown names are dropped here instead of reaching Animation.CrossFade.
            if (GetClip(name) != null)
            {
                m_Animation.CrossFade(name);
            }
        }

        public void CrossFade(string name, float fadeLength, PlayMode mode)
        {
            if (GetClip(name) != null)
            {
                m_Animation.CrossFade(name, fadeLength, mode);
            }
        }

        /// <summary>
        /// 所有动画回到开头
        /// </summary>
        public void Rewind()
        {
            for (int i = 0; i < m_ClipNames.Count; i++)
            {
                Rewind(m_ClipNames[i]);
            }
        }

        public void Rewind(string name)
        {
            AnimationState state = m_Animation != null ? m_Animation[name] : null;
            if (state != null)
            {
                // Only the time goes back to 0; whether the state is playing is left as it was.
                state.time = 0f;
            }
        }

        public void DestroyClip(string name)
        {
            AnimationClip clip = GetClip(name);
            if (clip != null)
            {
                // The clip is stopped before it is removed, and its name leaves the list only when
                // the clip was found.
                m_Animation.Stop(name);
                m_Animation.RemoveClip(clip);
                m_ClipNames.Remove(name);
            }
        }

        /// <summary>
        /// 删除站立或移动的动画，片段名与状态名相同
        /// </summary>
        public void DestroyClip(AniMoveState state)
        {
            // Any state other than Stand is treated as Move.
            DestroyClip(state == AniMoveState.Stand ? "Stand" : "Move");
        }
    }
}
