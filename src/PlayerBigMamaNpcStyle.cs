/*
 * Plays one looping dance clip in place for an NPC. InitAnimation registers the clip under the
 * NPC_DANCE name and crossfades to it, and BeRemoved destroys that clip. The walk and update hooks
 * are empty.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Loader;
using UnityEngine;

/// <summary>
/// 大妈NPC，站着一直摆动
/// </summary>
public class PlayerBigMamaNpcStyle : PlayerStyle
{
    public override PlayerStyleType StyleType
    {
        get
        {
            return PlayerStyleType.BigMamaNpc;
        }
    }

    private string NPC_DANCE
    {
        get
        {
            return "Npc_Dance";
        }
    }

    public override void OnAwake()
    {
        base.OnAwake();
    }

    protected override void InitAnimation()
    {
        // The clip is stored under NPC_DANCE, the same name that is crossfaded here and destroyed
        // in BeRemoved, so these uses must stay in step.
        OwnerAni.AddClip(AnimationLoader.GetAnimationClip(AnimationLoader.BIG_MAMA_NPC_DANCE), NPC_DANCE, WrapMode.Loop, 2);
        OwnerAni.CrossFade(NPC_DANCE);
    }

    public override void BeRemoved()
    {
        base.BeRemoved();
        // Destroying the clip is skipped when no animation component is held.
        if (OwnerAni != null)
        {
            OwnerAni.DestroyClip(NPC_DANCE);
        }
    }

    /// <summary>
    /// An empty override, so this style does no per-frame work.
    /// </summary>
    public override void OnUpdate()
    {
    }

    /// <summary>
    /// An empty override, so no walk animation is added for this NPC.
    /// </summary>
    public override void AddWalkAnimation()
    {
    }
}
