/*
 * Stages the wedding ceremony scene. A coroutine moves guests that have a loaded player onto stand
 * points chosen by wedding role. It adds an NPC minister when none was sent, hides the main
 * player, and loads a ceremony effect picked by bless value. The groom and bride names and the
 * subtitles are then pushed into the scene before StartWedding. Once the effect exists, Update
 * keeps it centred between groom and bride each frame, and OnDestroy makes the main player visible
 * again.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.GeneEffect;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Wedding;
using LoveDance.Client.Loader;
using LoveDance.Client.Network.Wedding;

public class WeddingInScene : IScenceType
{
    /// <summary>
    /// Scene behaviour on the same object, fetched in Awake. It supplies the stand points, the name
    /// setter and the subtitle FSM used here.
    /// </summary>
    private WeddingSceneBehaviour m_Scene;
    /// <summary>
    /// Set only when LoadWeddingSceneEffect instantiates an effect. While it is null, Update does
    /// nothing.
    /// </summary>
    private Transform m_WeddingEffectTransform;
    /// <summary>
    /// Root bones of the players standing at the groom and bride points. They are read after
    /// replacement so they belong to the staged models.
    /// </summary>
    private Transform m_groomTransform;
    private Transform m_brideTransform;

	private void Awake()
	{
        this.m_Scene = this.GetComponent<WeddingSceneBehaviour>();
	}
	
	// Update is called once per frame
	private void Update () 
	{
        if (this.m_WeddingEffectTransform != null && this.m_Scene != null && this.m_groomTransform != null && this.m_brideTransform != null)
        {   
            // Midpoint of the two root bones, flattened to the floor. For example, groom at
            // (2,1,0) and bride at (0,1,4) give (1,0,2).
            Vector3 effectPos = 0.5f * (this.m_groomTransform.position + this.m_brideTransform.position);
            effectPos.y = 0;
            this.m_WeddingEffectTransform.position = effectPos;
        }
	}

    protected override void OnDestroy()
    {
        // Undoes the hiding done near the end of IEPlayerEnterScene, so the main player is shown
        // again once this scene is destroyed.
        base.OnDestroy();
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        if (mainPlayer != null) {
            mainPlayer.IsToShow = true;
        }
    }
    
    public override IEnumerator IEPlayerEnterScene(bool bNewStyle)
    {
        IEnumerator objItor = null;

        WeddingRoomPlayer ministerPlayer = null;
        string groomName = string.Empty;
        string brideName = string.Empty;

        bool bHasBestMan = false;
        bool bHasBridesMaid = false;

        int audiencePosIndex = 0;

        // Shared guest list. Its order decides which audience member takes which free audience
        // slot.
        List<WeddingRoomPlayer> playerList = MyWeddingRoomData.m_GuestList;

        // 如果是小群婚礼，需要判断是否有伴郎和伴娘
        if (MyWeddingRoomData.m_WeddingType == 1 || MyWeddingRoomData.m_WeddingType == 2) {
            // Only wedding types 1 and 2 look for a best man or bridesmaid. For other types both
            // flags stay false and audience slots start at 0.
            foreach (WeddingRoomPlayer wPlayer in playerList) {
                // 如果有伴郎，更改指定该什么角色，将影响大群婚礼宾客在场景中的摆放位置)
                if (wPlayer.m_PlayerType == (int)EWeddingPlayerType.BestMan) {
                    bHasBestMan = true;
                }
                // 如果有伴娘，更改指定该什么角色，将影响大群婚礼宾客在场景中的摆放位置
                if (wPlayer.m_PlayerType == (int)EWeddingPlayerType.BridesMaid) {
                    bHasBridesMaid = true;
                }
            }
        }

        foreach (WeddingRoomPlayer player in playerList) {
            // Guests with no player model are skipped entirely and are neither placed nor
            // destroyed.
            PlayerBase newPlayer = (PlayerBase)player.m_Player;
            if (newPlayer != null) {
                Transform standTran = null;
                if (player.m_PlayerType == (int)EWeddingPlayerType.Bride) {
                    standTran = this.m_Scene.StandBridePlayer;
                    brideName = player.m_RoleName;
                } else if (player.m_PlayerType == (int)EWeddingPlayerType.Groom) {
                    standTran = this.m_Scene.StandGroomPlayer;
                    groomName = player.m_RoleName;
                } else if (player.m_PlayerType == (int)EWeddingPlayerType.Minister) {
                    standTran = this.m_Scene.StandMinisterPlayer;
                    ministerPlayer = player;
                } else if (player.m_PlayerType == (int)EWeddingPlayerType.BestMan) {
                    if (MyWeddingRoomData.m_WeddingType == 1 || MyWeddingRoomData.m_WeddingType == 2) {
                        // In types 1 and 2 the best man takes audience slot 0 and the bridesmaid
                        // slot 1. Otherwise they stand at the BoyParentPlayer or GirlParentPlayer
                        // points, with a sex value of 1 choosing the _Male point.
                        standTran = this.m_Scene.StandAudiencePlayer[0];
                    } else {
                        if (player.m_RoleSex == 1) {
                            standTran = this.m_Scene.BoyParentPlayer_Male;
                        }
                        else {
                            standTran = this.m_Scene.BoyParentPlayer_Female;
                        }
                    }
                } else if (player.m_PlayerType == (int)EWeddingPlayerType.BridesMaid) {
                    if (MyWeddingRoomData.m_WeddingType == 1 || MyWeddingRoomData.m_WeddingType == 2) {
                        standTran = this.m_Scene.StandAudiencePlayer[1];
                    } else {
                        if (player.m_RoleSex == 1)
                        {
                            standTran = this.m_Scene.GirlParentPlayer_Male;
                        }
                        else {
                            standTran = this.m_Scene.GirlParentPlayer_Female;
                        }
                    }
                } else if (player.m_PlayerType == (int)EWeddingPlayerType.Audience) {
                    // Skips the slots reserved above. With both a best man and a bridesmaid, the
                    // first audience member gets slot 2. With only a bridesmaid, audience members
                    // get slot 0, then 2, then 3. Once slots run out, standTran stays null and the
                    // guest is not moved.
                    if (bHasBestMan && audiencePosIndex == 0) {
                        audiencePosIndex++;
                    }
                    if (bHasBridesMaid && audiencePosIndex == 1) {
                        audiencePosIndex++;
                    }
                    if (audiencePosIndex < this.m_Scene.StandAudiencePlayer.Length) {
                        standTran = this.m_Scene.StandAudiencePlayer[audiencePosIndex];
                        audiencePosIndex++;
                    }
                }

                
                if (bNewStyle) {
                    newPlayer.CurrentStyle = PlayerStyleType.WeddingIn;
                }

                // 替换成新角色
                if (standTran != null) {
                    standTran.gameObject.SetActive(true);
                    // Each nested iterator is stepped by hand, one frame per step, and its yielded
                    // values are not passed on to Unity. Replacement onto the stand object
                    // finishes before the guest's old player is destroyed.
                    objItor = MyWeddingRoomData.ReplacePlayer(player, standTran.gameObject, PhysicsType.Player);
                    while (objItor.MoveNext()) {
                        yield return null;
                    }
                    objItor = MyWeddingRoomData.DestroyPlayer(player);
                    while (objItor.MoveNext()) {
                        yield return null;
                    }
                }
            }
        }

        // 没有传牧师的话，就临时创建一个
        if (ministerPlayer == null) {
            this.m_Scene.StandMinisterPlayer.gameObject.SetActive(true);
            // The NPC minister goes through the same replace-then-destroy pair as a guest sent in
            // the list.
            ministerPlayer = MyWeddingRoomData.CreateNPCMinister();
            objItor = MyWeddingRoomData.ReplacePlayer(ministerPlayer, this.m_Scene.StandMinisterPlayer.gameObject, PhysicsType.NPCMinister);
            while (objItor.MoveNext()) {
                yield return null;
            }
            objItor = MyWeddingRoomData.DestroyPlayer(ministerPlayer);
            while (objItor.MoveNext()) {
                yield return null;
            }
        }

        MyWeddingRoomData.DestroyWeddingOutPlayer();

        // 主角隐藏
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        if (mainPlayer != null) {
            mainPlayer.IsToShow = false;
        }

        // 加载典礼特效
        objItor = LoadWeddingSceneEffect();
        while (objItor.MoveNext()) {
            yield return null;
        }

        // 婚礼进行式
        this.m_Scene.SetNames(groomName, brideName);
        // Subtitles go into the NameFSM before StartWedding, so they are already set when the
        // ceremony begins.
        SetWeddingSubTitles(this.m_Scene.NameFSM);

        this.m_Scene.StartWedding();

        yield break;
    }

    /// <summary>
    /// Takes an automatic photo when the ceremony ends.
    /// </summary>
    private void OnWeddingEndEvent() {
        // 拍照
        CapturePhoto();
    }

    private void CapturePhoto() {
        PhotoCaptureControl.AutoPhoto();
    }

    /// <summary>
    /// Applies the game font to the whole hierarchy under the FSM's root. It then fills the FSM
    /// string variables t1 to t9 with the tips Wedding_Subtitle_1 to Wedding_Subtitle_9. A null FSM
    /// is ignored.
    /// </summary>
    private void SetWeddingSubTitles(PlayMakerFSM fsm) {
        if (fsm != null) {
            GlobalFunc.SetFont(fsm.transform.root.gameObject);
            fsm.FsmVariables.GetFsmString("t1").Value = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Wedding_Subtitle_1");
            fsm.FsmVariables.GetFsmString("t2").Value = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Wedding_Subtitle_2");
            fsm.FsmVariables.GetFsmString("t3").Value = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Wedding_Subtitle_3");
            fsm.FsmVariables.GetFsmString("t4").Value = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Wedding_Subtitle_4");
            fsm.FsmVariables.GetFsmString("t5").Value = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Wedding_Subtitle_5");
            fsm.FsmVariables.GetFsmString("t6").Value = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Wedding_Subtitle_6");
            fsm.FsmVariables.GetFsmString("t7").Value = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Wedding_Subtitle_7");
            fsm.FsmVariables.GetFsmString("t8").Value = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Wedding_Subtitle_8");
            fsm.FsmVariables.GetFsmString("t9").Value = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Wedding_Subtitle_9");
        }
    }

    private IEnumerator LoadWeddingSceneEffect() {
        // The effect is picked from static data by the room's bless value. With no match nothing
        // loads, the effect transform stays null, and Update never moves anything.
        CWeddingSceneEffectInfo info = StaticData.EffectInfoMgr.GetWeddingSceneEffectInfoByBlessValue(MyWeddingRoomData.m_nBlessValue);            
        if (info != null) {            
            IEnumerator itor = EffectLoader.LoadEffectSync(info.m_EffectName);           
            while (itor.MoveNext()) {
                yield return null;
            }
            GameObject effectAsset = EffectLoader.GetEffectSource(info.m_EffectName);
            if (effectAsset != null) {
                GameObject m_WeddingEffect = (GameObject)GameObject.Instantiate(effectAsset);
                this.m_WeddingEffectTransform = m_WeddingEffect.transform;

                if (this.m_Scene != null) {
                    this.m_groomTransform = this.m_Scene.StandGroomPlayer.GetComponent<PlayerBone>().m_RootBone;
                    this.m_brideTransform = this.m_Scene.StandBridePlayer.GetComponent<PlayerBone>().m_RootBone;
                }

                MyWeddingRoomData.m_WeddingEffect = m_WeddingEffect;

                Vector3 scale = Vector3.one;              
                // The scale taken from the effect root is copied onto each direct child that has a
                // ParticleSystem on itself or below it. Children without particles keep their own
                // scale.
                scale = CommonFunc.GetRootScale(m_WeddingEffect);
                
                int count = m_WeddingEffect.transform.childCount;
                for (int i = 0; i < count; ++i) {
                    Transform t = m_WeddingEffect.transform.GetChild(i);
                    if (t != null && t.GetComponentsInChildren<ParticleSystem>().Length > 0) {
                        t.localScale = scale;
                    }
                }

                // Reset to the origin here. From the next frame, Update repositions it between the
                // couple if both root bones were found.
                m_WeddingEffect.transform.localPosition = Vector3.zero;
                CommonFunc.SetLayer(m_WeddingEffect, GameLayer.Scene, true, GameLayer.NONE);
            }
        }
    }
}
