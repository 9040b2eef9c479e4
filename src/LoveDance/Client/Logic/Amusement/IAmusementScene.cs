using UnityEngine;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Amusement
{
    /// <summary>
    /// 游乐园场景（包括走秀房间）的场景脚本
    /// </summary>
    public abstract class IAmusementScene : IScenceType
    {
        /// <summary>
        /// 是否是走秀房间
        /// </summary>
        public abstract bool IsCatWalk { get; set; }

        /// <summary>
        /// 新玩家进入场景时放到场景里
        /// </summary>
        public abstract void NewPlayerEnter(PlayerBase player);

        /// <summary>
        /// 场景活动对应的停靠点
        /// </summary>
        public abstract Transform GetCurDockTrans(AmusementEvent eventType);

        /// <summary>
        /// 把玩家放到海洋区域（乘潜水艇等）
        /// </summary>
        public abstract void SetPlayerToOcean(Vector3 playerPos);
    }
}
