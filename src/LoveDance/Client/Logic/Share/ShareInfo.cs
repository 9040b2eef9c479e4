/*
 * Copies from a player the body, UI camera, transform, layer and gender that a share screenshot
 * needs.
 */
using UnityEngine;

namespace LoveDance.Client.Logic.Share
{
    /// <summary>
    /// 分享截图中的角色：身体、界面相机、所在的层和性别
    /// </summary>
    public class ShareInfo
    {
        public GameObject RoleBody;
        public GameObject UIRoleCamera;
        public Transform PlayerTran;
        public int CurrentPlayerLayer;
        public bool IsBoy;

        public ShareInfo(PlayerBase player)
        {
            // These values are read once here, so later changes to the player's objects or layer
            // do not show in this record.
            RoleBody = player.RoleBody;
            UIRoleCamera = player.UIRoleCamera;
            PlayerTran = player.cachedTransform;
            CurrentPlayerLayer = (int)player.CurrentLayer;
            IsBoy = player.RoleAttr.IsBoy;
        }
    }
}
