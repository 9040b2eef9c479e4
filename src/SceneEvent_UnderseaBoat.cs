/*
 * Adds to the transport a way to put the main player at a given world position in the ocean area.
 * If there is no main player, nothing moves.
 */
using UnityEngine;
using LoveDance.Client.Logic;

/// <summary>
/// 潜水艇：往返于停靠点的交通工具，也能把主角放到海洋区域里
/// </summary>
public class SceneEvent_UnderseaBoat : SceneEvent_Transport
{
    /// <summary>
    /// 把主角放到海洋区域的这个位置
    /// </summary>
    public void SetOcean(Vector3 playerPos)
    {
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        if (mainPlayer != null)
        {
            mainPlayer.cachedTransform.position = playerPos;
        }
    }
}
