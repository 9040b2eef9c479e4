/*
 * A movable player style for the big-mama scene. Its animation availability comes from the
 * loader's BigMamaAniExist flag. Movement goes through a Moving helper bound to SceneMove.BigMama.
 * The helper is created on the first AddMovingScript call and reused after that. BeRemoved clears
 * it, so the next add builds a fresh one.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Loader;

public class PlayerBigMamaPlayerStyle : PlayerStyle
{
    private Moving move;

    public override PlayerStyleType StyleType
    {
        get
        {
            return PlayerStyleType.BigMamaPlayer;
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
            return AnimationLoader.BigMamaAniExist;
        }
    }

    public override void OnAwake()
    {
        base.OnAwake();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override void AddMovingScript()
    {
        // The helper is reused when it exists, so repeated add calls do not create extra
        // instances.
        if (move == null)
        {
            move = new Moving();
        }
        move.AddMovingScript(OwnerPlayer, SceneMove.BigMama);
    }

    public override void RemoveMovingScript()
    {
        // Does nothing if movement was never added or if BeRemoved has already cleared the helper.
        if (move != null)
        {
            move.RemoveMovingScript();
        }
    }

    public override void RemoveWalkAnimation()
    {
        base.RemoveWalkAnimation();
        // The stand and run clips are destroyed after the base removal, and only when an animation
        // component is present.
        if (OwnerAni != null)
        {
            OwnerAni.DestroyClip(AniMoveState.STAND);
            OwnerAni.DestroyClip(AniMoveState.RUN);
        }
    }

    public override void BeRemoved()
    {
        base.BeRemoved();
        // Dropping the helper makes a later RemoveMovingScript a no-op.
        move = null;
    }
}
