/*
 * Amusement-park style for a character. It can always move, and it drives movement through one
 * Moving helper that is kept between add and remove calls. Photo mode removes the moving script
 * and leaving photo mode adds it back. SetKinematic toggles the owner's Rigidbody while a device
 * is used.
 */
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// 游乐园中的角色：可以走动，使用设备时身体不受物理影响，拍照时停下
/// </summary>
public class PlayerAmusementStyle : PlayerStyle
{
    private Moving move;

    public override PlayerStyleType StyleType
    {
        get
        {
            return PlayerStyleType.Amusement;
        }
    }

    public override bool CanMove
    {
        get
        {
            return true;
        }
    }

    public override void AddMovingScript()
    {
        // Created once and reused, so leaving photo mode re-adds movement through the same helper.
        if (move == null)
        {
            move = new Moving();
        }
        move.AddMovingScript(OwnerPlayer, SceneMove.Amusement);
    }

    public override void RemoveMovingScript()
    {
        if (move != null)
        {
            move.RemoveMovingScript();
        }
    }

    public override void BeRemoved()
    {
        base.BeRemoved();
        // Dropped after the base removal; a later AddMovingScript makes a new helper.
        move = null;
    }

    /// <summary>
    /// 使用设备时身体跟着设备走，不受物理影响
    /// </summary>
    public void SetKinematic(bool isKinematic)
    {
        // With no owner or no Rigidbody nothing changes.
        Rigidbody body = OwnerPlayer != null ? OwnerPlayer.GetComponent<Rigidbody>() : null;
        if (body != null)
        {
            body.isKinematic = isKinematic;
        }
    }

    /// <summary>
    /// 拍照时角色不能移动，结束后恢复
    /// </summary>
    public void SwithPhotoMode(bool isPhotoMode)
    {
        if (isPhotoMode)
        {
            RemoveMovingScript();
        }
        else
        {
            AddMovingScript();
        }
    }
}
