/*
 * Creates player objects. The CreateLogic overloads fill in defaults and arrive at one method that
 * reuses or adds a PlayerBase (NewPlayer when none exists), initializes it from brief attributes
 * and optional item and gene buffers, sets its visibility and can keep it across scene loads.
 * CopyLogic builds a player from an existing one, optionally with other items, and CopyLogicDress
 * builds on it, optionally dropping the genes. ShowClothEffect sets the static cloth-effect flag
 * and applies it to the players in the scene.
 */
using UnityEngine;
using LoveDance.Client.Logic.Role;
using LoveDance.Client.Network;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 创建角色（NewPlayer）：按简要属性和服务器的物品、基因数据建立PlayerBase，或复制已有的角色。
    /// 创建出的角色还没有身体，调用CreatePhysics后才显示。
    /// </summary>
    public static class PlayerManager
    {
        /// <summary>
        /// Visible, without item or gene data, and destroyed on scene load.
        /// </summary>
        public static PlayerBase CreateLogic(BriefAttr briefAttr)
        {
            return CreateLogic(briefAttr, true, null, null, false);
        }

        /// <summary>
        /// Without item or gene data, and destroyed on scene load.
        /// </summary>
        public static PlayerBase CreateLogic(BriefAttr briefAttr, bool bVisible)
        {
            return CreateLogic(briefAttr, bVisible, null, null, false);
        }

        /// <summary>
        /// Like the full overload, with dontDestroyOnLoad false.
        /// </summary>
        public static PlayerBase CreateLogic(BriefAttr briefAttr, bool bVisible, NetReadBuffer itemBuf, NetReadBuffer geneBuf)
        {
            return CreateLogic(briefAttr, bVisible, itemBuf, geneBuf, false);
        }

        /// <summary>
        /// 全服排行榜的角色，服饰在网页回复的json里（itemJson）。No code gives that
        /// json's form, so the role is made without items.
        /// </summary>
        public static PlayerBase CreateLogic(BriefAttr briefAttr, bool bVisible, string itemJson)
        {
            return CreateLogic(briefAttr, bVisible, null, null, false);
        }

        public static PlayerBase CreateLogic(BriefAttr briefAttr, bool bVisible, NetReadBuffer itemBuf, NetReadBuffer geneBuf, bool dontDestroyOnLoad)
        {
            // A new object named after the role ID, for example "Player_1001" for role 1001.
            GameObject go = new GameObject("Player_" + briefAttr.m_nRoleID);
            return CreateLogic(go, briefAttr, bVisible, itemBuf, geneBuf, dontDestroyOnLoad);
        }

        /// <summary>
        /// 在targetObject上建立角色
        /// </summary>
        public static PlayerBase CreateLogic(GameObject targetObject, BriefAttr briefAttr, bool bVisible, NetReadBuffer itemBuf, NetReadBuffer geneBuf, bool dontDestroyOnLoad)
        {
            // An object that already has a PlayerBase is initialized again rather than given a
            // second component.
            PlayerBase player = targetObject.GetComponent<PlayerBase>();
            if (player == null)
            {
                player = targetObject.AddComponent<NewPlayer>();
            }
            // InitLogic runs before IsToShow is set, so visibility is applied to an initialized
            // player.
            player.InitLogic(briefAttr, itemBuf, geneBuf);
            player.IsToShow = bVisible;
            if (dontDestroyOnLoad)
            {
                // Applies to the whole target object, not only the component.
                Object.DontDestroyOnLoad(targetObject);
            }
            return player;
        }

        /// <summary>
        /// 在targetGO上复制一个角色（属性、物品、基因），roleItem不为空时穿它的服饰
        /// </summary>
        public static PlayerBase CopyLogic(PlayerBase srcPlayer, GameObject targetGO, PlayerItem roleItem)
        {
            // A null source gives null, and no object is created.
            if (srcPlayer == null)
            {
                return null;
            }
            if (targetGO == null)
            {
                // With no target, a new object is made with the source's name.
                targetGO = new GameObject(srcPlayer.name);
            }
            PlayerBase player = targetGO.GetComponent<PlayerBase>();
            if (player == null)
            {
                player = targetGO.AddComponent<NewPlayer>();
            }
            // The copy is made first; roleItem then replaces the copied items.
            player.CopyLogic(srcPlayer);
            if (roleItem != null)
            {
                // A null roleItem keeps the items copied from the source.
                player.RoleItem = roleItem;
            }
            return player;
        }

        public static PlayerBase CopyLogicDress(PlayerBase srcPlayer)
        {
            return CopyLogicDress(srcPlayer, true);
        }

        /// <summary>
        /// 复制角色的装扮，用于界面展示；bCopyGene为false时不带基因特效
        /// </summary>
        public static PlayerBase CopyLogicDress(PlayerBase srcPlayer, bool bCopyGene)
        {
            // Always builds on a new object, because the target passed is null.
            PlayerBase player = CopyLogic(srcPlayer, null, null);
            if (player != null && !bCopyGene)
            {
                // Clearing the gene after the copy leaves the copied attributes and items
                // untouched.
                player.RoleGene = null;
            }
            return player;
        }

        /// <summary>
        /// 全局的服饰光效开关，作用于所有角色
        /// </summary>
        public static void ShowClothEffect(bool show)
        {
            // The static flag is set before the loop, so it already holds the new value while
            // existing players are updated.
            PlayerBase.s_ShowClothEffect = show;
            // FindObjectsOfType returns only active objects, so players on inactive objects are
            // not updated here.
            foreach (Object obj in Object.FindObjectsOfType(typeof(PlayerBase)))
            {
                ((PlayerBase)obj).ShowClothEffect(show);
            }
        }
    }
}
