/*
 * A movable player style for the ceremony exit. Its animation availability is read from the
 * loader's CeremonyAniExist flag. A Moving helper, created on demand, attaches movement for
 * SceneMove.CeremonyOut to the owner player. The helper lives until BeRemoved sets it to null.
 * After that, adding movement again creates a new helper.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Loader;

public class PlayerCeremonyOutStyle : PlayerStyle
{
    private Moving move;

    public override PlayerStyleType StyleType
    {
        get
        {
            return PlayerStyleType.CeremonyOut;
        }
    }

    public override bool CanMove
    {
        get
        {
            return true;
        }
    }

    protected override bool IsExistAni
    {
        get
        {
            return AnimationLoader.CeremonyAniExist;
        }
    }

    public override void OnAwake()
    {
        base.OnAwake();
    }

    public override void AddMovingScript()
    {
        // The helper is built on the first call only, and later calls rebind the same instance.
        if (move == null)
        {
            move = new Moving();
        }
        move.AddMovingScript(OwnerPlayer, SceneMove.CeremonyOut);
    }

    public override void RemoveMovingScript()
    {
        // The null check covers removal before any add and removal after BeRemoved.
        if (move != null)
        {
            move.RemoveMovingScript();
        }
    }

    public override void RemoveWalkAnimation()
    {
        base.RemoveWalkAnimation();
        // The stand and run clips are cleared after the base step, and this is skipped when no
        // animation component exists.
        if (OwnerAni != null)
        {
            OwnerAni.DestroyClip(AniMoveState.STAND);
            OwnerAni.DestroyClip(AniMoveState.RUN);
        }
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override void BeRemoved()
    {
        base.BeRemoved();
        // Clearing the field here means the next AddMovingScript starts with a new helper.
        move = null;
    }
}
