/*
 * Shows a small preview of an existing player model in the UI. Refresh rebuilds the model's UI
 * camera between two dock transforms, hands the player to the scrutinize control, places the
 * camera and picks a display style from the main player's sex. PlayerModel must be set before
 * Refresh; if it or any serialized reference checked here is missing, Refresh does nothing.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Data;

public class OneYuanRoleSmall : MonoBehaviour
{
	[SerializeField]
	Transform					m_DockTL								= null;
	[SerializeField]
	Transform					m_DockBR								= null;
	[SerializeField]
	Camera						m_DockCamera							= null;
	[SerializeField]
	PlayerScrutinizeControl		m_PlayerScrutinizeCtrl					= null;
	[SerializeField]
	ReviewStyleUIParam[]		m_LoopStyleParams						= null;
	[SerializeField]
	float						m_FieldOfView							= 0f;
	[SerializeField]
	Vector3						m_CameraPos								= Vector3.zero;
	public PlayerBase PlayerModel{ get ;set;}

	public void Refresh()
	{
        if (null != m_DockBR && null != m_DockTL && null != m_DockCamera && null != PlayerModel && null != m_PlayerScrutinizeCtrl)
		{
			{
                // The old UI camera is destroyed before a new one is created, so each Refresh
                // rebuilds the camera against the current dock positions.
                PlayerModel.DestroyUIRoleCamera();
                PlayerModel.CreateUIRoleCamera(m_DockTL.position, m_DockBR.position, m_DockCamera, new CameraLevel(CameraLevel.UICross),    GameLayer.Player_UI, 19f);
                AllPlayBase player = new AllPlayBase(PlayerModel, null);
                m_PlayerScrutinizeCtrl.TargetPlayer     = player;

                var cameraComponent = PlayerModel.UIRoleCamera.camera;
                if (cameraComponent != null)
                {
                    cameraComponent.farClipPlane = 20f;
                    cameraComponent.fieldOfView = m_FieldOfView;
                    cameraComponent.transform.localPosition = m_CameraPos;
                }

                // The control's offset is the configured camera position relative to the default:
                // with m_CameraPos (0,1,-3) and a default of (0,1,-4), the offset is (0,0,1).
                m_PlayerScrutinizeCtrl.Offset           = m_CameraPos - PlayerBase.DEFAULT_CAMERA_POS;

                IReviewStyleParam param = null;
                // The sex value indexes m_LoopStyleParams. A value past the array's end, a missing
                // array or a null slot all leave param null, which selects the World style instead
                // of Review.
                int sex = (byte)CommonLogic.GetMainPlayerSexType();
                if (m_LoopStyleParams != null && sex < m_LoopStyleParams.Length)
                {
                    param = m_LoopStyleParams[sex];
                }
                if (param == null)
                {
                    PlayerModel.CurrentStyle = PlayerStyleType.World;
                }
                else
                {
                    PlayerModel.CurrentStyle = PlayerStyleType.Review;
                    var reviewStyle = PlayerModel.RoleStyle as PlayerReviewStyle;
                    if (reviewStyle != null)
                    {
                        reviewStyle.Param = param;
                        reviewStyle.Play();
                    }
                }
			}
		}
	}
}
