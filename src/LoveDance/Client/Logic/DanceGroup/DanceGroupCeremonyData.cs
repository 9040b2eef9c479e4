/*
 * Static state and coroutines for the dance group ceremony scenes. m_ListShowPlayers holds the
 * characters built outside the stage. DestroyGuest and DestroyCeremonyOutPlayer remove characters
 * from that list and destroy them, always sparing the main player. ReplacePlayer copies a player
 * onto a stage object through CommonLogicData.UnityLogic. The coroutines step their inner
 * enumerators by hand, yielding once per inner step, so the caller must run them to the end for
 * the work to finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Network.DanceGroup;

namespace LoveDance.Client.Logic.DanceGroup
{
    /// <summary>
    /// 舞团仪式场景中的玩家：各玩家的信息和场景中的角色
    /// </summary>
    public class DanceGroupCeremonyData
    {
        /// <summary>
        /// 场景中玩家的角色ID，按进入的顺序
        /// </summary>
        public static List<uint> m_ListIDs = new List<uint>();

        /// <summary>
        /// 没有真实房间的仪式（只给自己看的）
        /// </summary>
        public static bool IsFakeRoom = false;

        /// <summary>
        /// 场景外的玩家角色
        /// </summary>
        public static List<PlayerBase> m_ListShowPlayers = new List<PlayerBase>();

        /// <summary>
        /// 仪式的报名玩家和预备官（No first-commit message carries them: no applicant, no rookies.）
        /// </summary>
        public static CeremonyRoomPlayer m_ApplicantInfo = null;
        public static List<CeremonyRoomPlayer> m_ListRookieInfos = new List<CeremonyRoomPlayer>();

        /// <summary>
        /// 预备官按座位号排列
        /// </summary>
        public static void SortRookieList()
        {
            // Null entries take int.MaxValue as their index, so they sort after every rookie;
            // indexes 2, null, 0 become 0, 2, null.
            m_ListRookieInfos.Sort(delegate(CeremonyRoomPlayer a, CeremonyRoomPlayer b)
            {
                return (a == null ? int.MaxValue : a.m_nRookieIndex).CompareTo(b == null ? int.MaxValue : b.m_nRookieIndex);
            });
        }

        /// <summary>
        /// 把玩家的样子复制到仪式台上的位置
        /// </summary>
        public static IEnumerator ReplacePlayer(PlayerBase srcPlayer, GameObject targetGO, PhysicsType pType)
        {
            PlayerBase player = null;
            if (CommonLogicData.UnityLogic != null && srcPlayer != null)
            {
                // Needs both the game logic and a source player; otherwise nothing is copied and
                // the coroutine ends at once.
                player = CommonLogicData.UnityLogic.CopyLogic(srcPlayer, targetGO);
            }
            if (player != null)
            {
                IEnumerator itor = player.CreatePhysics(true, pType);
                // The physics setup is run step by step, yielding once per step, and the scale is
                // reset to one only after it finishes.
                while (itor.MoveNext())
                {
                    yield return null;
                }
                player.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// 台上有了这位玩家，场景外代表他的角色销毁（主角除外）
        /// </summary>
        public static IEnumerator DestroyGuest(CeremonyRoomPlayer guest)
        {
            if (guest != null)
            {
                PlayerBase player = guest.m_Player as PlayerBase;
                // player.RoleAttr is read without a check, so the guest's character is expected to
                // have attributes.
                if (player != null && !CommonLogicData.IsMainPlayer(player.RoleAttr.RoleID))
                {
                    m_ListShowPlayers.Remove(player);
                    // The guest's link is cleared before destruction so it no longer refers to the
                    // character.
                    guest.m_Player = null;
                    IEnumerator itor = player.DestroyPlayer();
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                }
            }
        }

        /// <summary>
        /// 进入仪式内场时销毁场景外剩下的角色（主角除外）
        /// </summary>
        public static IEnumerator DestroyCeremonyOutPlayer()
        {
            // Iterates a copy because the loop removes players from m_ListShowPlayers.
            List<PlayerBase> players = new List<PlayerBase>(m_ListShowPlayers);
            for (int i = 0; i < players.Count; i++)
            {
                PlayerBase player = players[i];
                // Null entries and the main player remain in m_ListShowPlayers.
                if (player != null && !CommonLogicData.IsMainPlayer(player.RoleAttr.RoleID))
                {
                    m_ListShowPlayers.Remove(player);
                    IEnumerator itor = player.DestroyPlayer();
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                }
            }
        }

        // No first-commit message carries the ceremony's guests, so no one is ever found.
        public static CeremonyPlayerShowInfo GetCeremonyGuestById(uint roleID)
        {
            return null;
        }

        public static CeremonyPlayerShowInfo GetCeremonyInfoByIndex(uint roleID)
        {
            // Takes a role ID despite its name, and forwards it to GetCeremonyGuestById.
            return GetCeremonyGuestById(roleID);
        }

        public static PlayerBase GetCeremonyPlayerById(uint roleID)
        {
            return null;
        }
    }
}
