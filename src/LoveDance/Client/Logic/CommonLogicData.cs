/*
 * Global static state shared by the client logic: the main player and its role ID, an NPC player,
 * the current scene script and camera, and the IUnityLogic. MainPlayer and MainPlayerID are
 * linked, because setting a player that has attributes also updates the ID, while the ID can also
 * be set on its own.
 */
using UnityEngine;

namespace LoveDance.Client.Logic
{
    /// <summary>
    /// 全局共用的数据：主角、当前场景和游戏主逻辑
    /// </summary>
    public static class CommonLogicData
    {
        private static PlayerBase s_MainPlayer = null;
        private static uint s_MainPlayerID = 0;

        /// <summary>
        /// 主角；设置时主角ID随之更新
        /// </summary>
        public static PlayerBase MainPlayer
        {
            get { return s_MainPlayer; }
            set
            {
                s_MainPlayer = value;
                // Setting null, or a player without attributes, keeps the old ID, so IsMainPlayer
                // still matches that ID until MainPlayerID is set.
                if (value != null && value.RoleAttr != null)
                {
                    s_MainPlayerID = value.RoleAttr.RoleID;
                }
            }
        }

        /// <summary>
        /// 主角的角色ID，登录后即有，主角还没创建时也可用
        /// </summary>
        public static uint MainPlayerID
        {
            get { return s_MainPlayerID; }
            set { s_MainPlayerID = value; }
        }

        public static bool IsMainPlayer(uint roleID)
        {
            // Role ID 0 never matches, so nothing counts as the main player while the ID is still
            // 0.
            return roleID != 0 && roleID == s_MainPlayerID;
        }

        /// <summary>
        /// 是否是主角的孩子（父母中有主角）
        /// </summary>
        public static bool IsMainChild(uint parentsID)
        {
            // Forwards the parent ID unchanged to IsMainPlayer.
            return IsMainPlayer(parentsID);
        }

        /// <summary>
        /// 引导等场景中的NPC角色
        /// </summary>
        public static PlayerBase NpcPlayer
        {
            get;
            set;
        }

        public static SceneBehaviourBase CurrentSceneBehaviour
        {
            get;
            set;
        }

        public static GameObject CurrentSceneCamera
        {
            get;
            set;
        }

        /// <summary>
        /// 游戏主逻辑（界面、角色、孩子的创建等）
        /// </summary>
        public static IUnityLogic UnityLogic
        {
            get;
            set;
        }
    }
}
