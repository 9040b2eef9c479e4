using System;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Scene;
using UnityEngine;
using Xunit;

public class SceneTests : IDisposable
{
    GameObject m_Logic;

    // The game's logic host, as the start sets it going, and no scene yet.
    public SceneTests()
    {
        EngineLoop.Reset();
        m_Logic = new GameObject("GameStart");
        m_Logic.SetActive(false);           // its start-up is not run, only its scene services
        CommonLogicData.UnityLogic = m_Logic.AddComponent<GameStart>();
    }

    public void Dispose()
    {
        CommonLogicData.UnityLogic = null;
        CommonLogicData.MainPlayer = null;
        CommonLogicData.NpcPlayer = null;
        EngineLoop.Reset();
    }

    static PlayerBase Player(uint roleId)
    {
        BriefAttr attr = new BriefAttr();
        attr.m_nRoleID = roleId;
        PlayerBase player = PlayerManager.CreateLogic(attr);
        IEnumerator itor = player.CreatePhysics(false);
        while (itor.MoveNext())
        {
        }
        return player;
    }

    // A stand of the scene with its places for the dancers, at x = 10, 20, ...
    static IStandPlayerPosition Stand(Transform parent, int places)
    {
        GameObject go = new GameObject("stand" + places);
        go.transform.parent = parent;
        Transform[] positions = new Transform[places];
        for (int i = 0; i < places; i++)
        {
            positions[i] = new GameObject("pos" + i).transform;
            positions[i].parent = go.transform;
            positions[i].position = new Vector3(10 * (i + 1), 0, 5);
        }
        IStandPlayerPosition stand = go.AddComponent<IStandPlayerPosition>();
        TestUtil.Set(stand, "m_PlayerPosition", positions);
        return stand;
    }

    // A scene root as its scene file would hold it: the scene's behaviour with a stand for one
    // dancer and one for two, and a dance effect for each of two dancers.
    static T SceneRoot<T>(string name) where T : CSceneBehaviour
    {
        GameObject root = new GameObject(name);
        T behaviour = root.AddComponent<T>();
        TestUtil.Set(behaviour, "m_StandPlayerPosition", new IStandPlayerPosition[] { Stand(root.transform, 1), Stand(root.transform, 2) });
        TestUtil.Set(behaviour, "m_DanceEffect", new PlayMakerFSM[] { new GameObject("fx0").AddComponent<PlayMakerFSM>(), new GameObject("fx1").AddComponent<PlayMakerFSM>() });
        return behaviour;
    }

    static void Enter(ScenceType type)
    {
        IEnumerator itor = SceneSwitchMgr.SwitchToScence(new ScenceTypeSwitch(type));
        while (itor.MoveNext())
        {
        }
    }

    [Fact]
    public void TheGuideScenePutsTheGuideAndThePlayerOnTheTwoDancerStandWithTheirEffects()
    {
        CSceneBehaviour scene = SceneRoot<CSceneBehaviour>("GuideScene");
        CommonLogicData.MainPlayer = Player(5);
        CommonLogicData.NpcPlayer = Player(900);

        Enter(ScenceType.Novice);
        TestUtil.Frames(1);

        GuideScene guide = scene.GetComponent<GuideScene>();
        Assert.NotNull(guide);
        Assert.Equal(new Vector3(10, 0, 5), CommonLogicData.NpcPlayer.cachedTransform.position);
        Assert.Equal(new Vector3(20, 0, -1), CommonLogicData.MainPlayer.cachedTransform.position);   // the player stands in front
        Assert.Equal(PlayerStyleType.Guide, CommonLogicData.MainPlayer.CurrentStyle);
        Assert.Equal(PlayerStyleType.Guide, CommonLogicData.NpcPlayer.CurrentStyle);
        Assert.Same(CommonLogicData.NpcPlayer.RolePivot.PivotLookCamera, scene.DanceEffect[0].transform.parent);
        Assert.Same(CommonLogicData.MainPlayer.RolePivot.PivotLookCamera, scene.DanceEffect[1].transform.parent);
        Assert.True(scene.IsCameraFixed);

        UnityEngine.Object.Destroy(guide);
        TestUtil.Frames(1);
        Assert.Null(scene.DanceEffect[0].transform.parent);      // the effects leave the dancers with the scene
    }
}
