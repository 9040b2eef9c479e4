/*
 * Base for items in the UISimpleGrid list that each name one JumpType and act on it when the
 * item's go-to button is clicked. SetOverlappedItemCtrl stores the owning MiShuUI_Control.
 * OnClickGoToBtn uses that control to advance the new-player guide, record whether the music list
 * was chosen, and close the panel when the target is already showing. Otherwise it hands the jump
 * to GoToTargetControl.GotoTarget.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Logic.Prefab;

public abstract class MiShuItemBase : OverlappedItemBase
{
    /// <summary>
    /// Assigned in the inspector. If it is null, a click that reaches the final branch does
    /// nothing.
    /// </summary>
    [SerializeField]
    protected GoToTargetControl m_GoToControl;
    /// <summary>
    /// Set only by SetOverlappedItemCtrl. The as-cast leaves it null when ctrl is not a
    /// MiShuUI_Control.
    /// </summary>
    protected MiShuUI_Control m_MiShuCtrl;

    
    protected abstract JumpType JumpTarget{ get;}

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        this.m_MiShuCtrl = ctrl as MiShuUI_Control;
    }

    private void OnClickGoToBtn()
    {
        JumpType jumpType = this.JumpTarget;
        if (this.m_MiShuCtrl != null)
        {
            if (this.m_MiShuCtrl.IsNotCompleteEndGuide())
            {
                // The guide end step is finished, the next guide shown and the arrow detached only
                // when the end guide is incomplete and the current step equals 3.
                if (NewGuideData.m_CurrentStep == 3)
                {
                    this.m_MiShuCtrl.FinishGuideStep(NewGuideStep.TheGuideEnds, 3);
                    this.m_MiShuCtrl.ShowNewGuide();
                    DynamicPrefabMgr.Instance.GuideArrow.DettachGuideArrow();
                }
            }
            // Set before the early returns below, so it is updated on every click, including
            // Target_Cotent.
            this.m_MiShuCtrl.MusicListClicked = jumpType == JumpType.Target_MusicList;
        }
        // Target_Cotent never navigates.
        if (jumpType == JumpType.Target_Cotent)
        {
            return;
        }
        // If the lobby is already showing, a lobby target does not reopen it. Instead the existing
        // lobby's room type is switched and the panel closes.
        if (UIMgr.IsUIShowing(UIFlag.ui_lobby))
        {
            if ((jumpType == JumpType.Target_Lobby) || (jumpType == JumpType.Target_LanternLobby))
            {
                LobbyUI_Ctrl lobbycontrol = LobbyUI_Ctrl.lobbycontrol;
                if (lobbycontrol != null)
                {
                    if (jumpType == JumpType.Target_Lobby)
                    {
                        lobbycontrol.CurLobbyType = LobbyRoomType.NormalRoom;
                    }
                    else if (jumpType == JumpType.Target_LanternLobby)
                    {
                        lobbycontrol.CurLobbyType = LobbyRoomType.LanternRoom;
                    }
                }
                if (this.m_MiShuCtrl != null)
                {
                    this.m_MiShuCtrl.OnClickClose();
                }
                return;
            }
        }
        // An already-showing world screen is not reopened; only the panel is closed.
        if (UIMgr.IsUIShowing(UIFlag.ui_world) && (jumpType == JumpType.Target_World))
        {
            if (this.m_MiShuCtrl != null)
            {
                this.m_MiShuCtrl.OnClickClose();
            }
        }
        else if (this.m_GoToControl != null)
        {
            this.m_GoToControl.GotoTarget(jumpType);
        }
    }
}
