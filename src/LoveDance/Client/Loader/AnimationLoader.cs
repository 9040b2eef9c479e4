/*
 * Keeps single clips and groups in one counted cache over Resources/Animation. Single and child
 * loads add a count per call, and the caller must release each of those itself. The handbook group
 * remembers the names it loaded, so a clear releases each of them once. The loading coroutines do
 * all their work on their first step and end there.
 */
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using UnityEngine;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// 角色动画的加载器，动画在Resources/Animation下。
    /// 单个动画按加载次数计数；图鉴的整组动画按组加载和清除。
    /// </summary>
    public static class AnimationLoader
    {
        public const string BIG_MAMA_NPC_DANCE = "BigMama_Npc_Dance";
        public const string StandWorldBoy = "Stand_World_Boy";
        public const string StandWorldGirl = "Stand_World_Girl";

        private static LoaderCache<AnimationClip> s_Clips = new LoaderCache<AnimationClip>("Animation");

        private static List<string> s_HandbookAnis = new List<string>();

        public static AnimationClip GetAnimationClip(string aniName)
        {
            // Reads without counting; gives null for a name that is not loaded now or whose load
            // failed.
            return s_Clips.Get(aniName);
        }

        public static IEnumerator LoadSingleAnimation(string aniName)
        {
            s_Clips.Load(aniName);
            yield break;
        }

        public static void ReleaseSingleAnimation(string aniName)
        {
            s_Clips.Release(aniName, null);
        }

        /// <summary>
        /// 加载孩子的一组动画
        /// </summary>
        public static IEnumerator LoadChildAnimation(List<string> aniNames)
        {
            for (int i = 0; i < aniNames.Count; i++)
            {
                // Each entry counts once and a repeated name counts twice; this group keeps no
                // list, so ReleaseSingleAnimation must be called once per entry.
                s_Clips.Load(aniNames[i]);
            }
            yield break;
        }

        // No table or first-commit code names the room or stage scene's animations, the big mama
        // dance or the ceremony's, so these groups load nothing and are never there.
        public static IEnumerator LoadRoomSceneAnimation()
        {
            yield break;
        }

        public static void ClearRoomSceneAnimation()
        {
        }

        public static void ClearStageSceneAnimation()
        {
        }

        /// <summary>
        /// 加载图鉴中该性别的全部姿势动画
        /// </summary>
        public static IEnumerator LoadHandbookPoseAnimation(bool isBoy)
        {
            // The old group is released first, so a clip that is held only by the handbook and is
            // in both lists drops to zero and is loaded again.
            ClearGroup(s_HandbookAnis);
            List<string> names = StaticData.PoseMgr.GetPoseAniNameList(isBoy ? Sex_Type.Male : Sex_Type.Female);
            LoadGroup(s_HandbookAnis, names.ToArray());
            yield break;
        }

        public static void ClearHandbookPoseAnimation()
        {
            ClearGroup(s_HandbookAnis);
        }

        public static bool HandbookAniExist
        {
            // True once any name was added, even if its clip failed to load.
            get { return s_HandbookAnis.Count > 0; }
        }

        public static bool BigMamaAniExist
        {
            get { return false; }
        }

        public static bool CeremonyAniExist
        {
            get { return false; }
        }

        private static void LoadGroup(List<string> group, string[] names)
        {
            for (int i = 0; i < names.Length; i++)
            {
                // A name repeated in the list is loaded and counted only once.
                if (!group.Contains(names[i]))
                {
                    s_Clips.Load(names[i]);
                    group.Add(names[i]);
                }
            }
        }

        private static void ClearGroup(List<string> group)
        {
            for (int i = 0; i < group.Count; i++)
            {
                s_Clips.Release(group[i], null);
            }
            group.Clear();
        }
    }
}
