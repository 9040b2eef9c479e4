using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using UnityEngine;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// 角色动画的加载器，动画在Resources/Animation下。
    /// 单个动画按加载次数计数；场景、图鉴等整组动画按组加载和清除。
    /// </summary>
    public static class AnimationLoader
    {
        public const string BIG_MAMA_NPC_DANCE = "BigMama_Npc_Dance";
        public const string StandWorldBoy = "Stand_World_Boy";
        public const string StandWorldGirl = "Stand_World_Girl";

        /// <summary>
        /// 房间场景中使用的动画
        /// </summary>
        private static readonly string[] ROOM_SCENE_ANIMATIONS = new string[] { "Stand_Room_Boy", "Stand_Room_Girl" };

        private static LoaderCache<AnimationClip> s_Clips = new LoaderCache<AnimationClip>("Animation");

        private static List<string> s_RoomSceneAnis = new List<string>();
        private static List<string> s_StageSceneAnis = new List<string>();
        private static List<string> s_HandbookAnis = new List<string>();
        private static List<string> s_BigMamaAnis = new List<string>();
        private static List<string> s_CeremonyAnis = new List<string>();

        public static AnimationClip GetAnimationClip(string aniName)
        {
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
                s_Clips.Load(aniNames[i]);
            }
            yield break;
        }

        public static IEnumerator LoadRoomSceneAnimation()
        {
            LoadGroup(s_RoomSceneAnis, ROOM_SCENE_ANIMATIONS);
            yield break;
        }

        public static void ClearRoomSceneAnimation()
        {
            ClearGroup(s_RoomSceneAnis);
        }

        public static void ClearStageSceneAnimation()
        {
            ClearGroup(s_StageSceneAnis);
        }

        /// <summary>
        /// 加载图鉴中该性别的全部姿势动画
        /// </summary>
        public static IEnumerator LoadHandbookPoseAnimation(bool isBoy)
        {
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
            get { return s_HandbookAnis.Count > 0; }
        }

        public static bool BigMamaAniExist
        {
            get { return s_BigMamaAnis.Count > 0; }
        }

        public static bool CeremonyAniExist
        {
            get { return s_CeremonyAnis.Count > 0; }
        }

        private static void LoadGroup(List<string> group, string[] names)
        {
            for (int i = 0; i < names.Length; i++)
            {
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
