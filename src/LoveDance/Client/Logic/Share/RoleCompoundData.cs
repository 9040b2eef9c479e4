/*
 * Takes a share photo of the player's role over the current scene. Init stores the scene camera,
 * two world corners that bound the role's screen area and an optional pose animation; CaptureImage
 * then runs a coroutine that plays the pose, adds a temporary orthographic camera and light that
 * see only the player's layer, captures all cameras into CaptureCameraData, and undoes every
 * temporary change. The start callback fires before any work, the end callback receives the
 * capture last, and m_CurrentCaptureData keeps the latest result.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Capture;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace LoveDance.Client.Logic.Share
{
	public class RoleCompoundData
	{
		private string m_CurRoleAniName = "";
		private Camera m_ShowCamera;
		/// <summary>
		/// World corners projected through m_ShowCamera to place the role camera's viewport.
		/// </summary>
		private Vector3 m_RoleCamTL = Vector3.zero;
		private Vector3 m_RoleCamBR = Vector3.zero;
		public CaptureCameraData m_CurrentCaptureData;

		public RoleCompoundData()
		{
			m_CurRoleAniName = "";
		}

		public void Init(Camera showCamera, Vector3 roleCamTopLeft, Vector3 roleCamBottomRight, string aniName)
		{
			m_ShowCamera = showCamera;
			m_RoleCamTL = roleCamTopLeft;
			m_RoleCamBR = roleCamBottomRight;
			m_CurRoleAniName = aniName;
		}

		public void CaptureImage(CaptureDataBase.CaptureCallback startCB, CaptureDataBase.CaptureCallback endCB, ShareInfo info)
		{
			// Runs on the shared MainCoroutine object, so the capture spans several frames and the
			// result arrives only through endCB.
			MainCoroutine.mainCoroutine.StartCoroutine(CaptureSharePhoto(startCB, endCB, info));
		}

		private IEnumerator CaptureSharePhoto(CaptureDataBase.CaptureCallback startCB, CaptureDataBase.CaptureCallback endCB, ShareInfo info)
		{
			if (startCB != null)
			{
				startCB(null);
			}

			List<Camera> cams = new List<Camera>();
			// The scene camera goes first in the list, so the role camera is added after it for
			// the capture.
			if (m_ShowCamera != null)
				cams.Add(m_ShowCamera);
			if (!string.IsNullOrEmpty(m_CurRoleAniName))
			{
				IEnumerator itor = AddMinaRoleAnimation(info);
				// The pose loader is stepped by hand, yielding a frame per step, so loading
				// completes before the capture.
				while (itor.MoveNext())
				{
					yield return null;
				}
			}
			// Waits a frame and then until the frame has rendered, letting the cross-faded pose
			// show before the capture.
			yield return 1;
			yield return new WaitForEndOfFrame();

			Camera roleCamera = CreateMainRoleCamera(-3, m_ShowCamera, m_RoleCamTL, m_RoleCamBR, info);
			cams.Add(roleCamera);

			// The UI role camera is turned off during the capture and turned back on right after
			// it.
			if (info.UIRoleCamera != null)
			{
				info.UIRoleCamera.gameObject.SetActive(false);
			}
			GameObject Playerlight = new GameObject("Player_UI_LIGHT");
			Light l = Playerlight.AddComponent<Light>();
			l.type = LightType.Directional;
			l.color = Color.white;
			l.intensity = 0.28f;
			l.renderMode = LightRenderMode.ForcePixel;
			// The light affects only the player's layer and, as a child of the role camera, turns
			// with it; its tilt differs for boy and girl roles.
			l.cullingMask = 1 << info.CurrentPlayerLayer;
			l.transform.parent = roleCamera.transform;
			if (info.IsBoy)
				l.transform.localRotation = Quaternion.Euler(0, 0, 0);
			else
				l.transform.localRotation = Quaternion.Euler(340, 0, 0);
			// Captures the combined camera list at full screen size with vertical orientation and
			// tags the result for the mall share UI.
			m_CurrentCaptureData = new CaptureCameraData().CaptureCamera(cams, Screen.width, Screen.height, CaptureDataBase.TextureOrientation.Vertical);
			m_CurrentCaptureData.m_ShareUI = ShareUIFlag.Mall;

			if (info.UIRoleCamera != null)
			{
				info.UIRoleCamera.gameObject.SetActive(true);
			}
			// Cleanup mirrors setup: pose removed, then the temporary camera and light destroyed,
			// then the effect message and end callback.
			if (!string.IsNullOrEmpty(m_CurRoleAniName))
			{
				RestoreMainRoleAnimation(info);
			}
			if (roleCamera != null)
				GameObject.Destroy(roleCamera.gameObject);
			if (Playerlight != null)
				GameObject.Destroy(Playerlight);
			Messenger.Broadcast("PHOTOCAPTURE_SHOW_EFFECT");
			if (endCB != null)
			{
				endCB(m_CurrentCaptureData);
			}
		}

		//创建截屏相机
		private Camera CreateMainRoleCamera(int cameraDepth, Camera showCamera, Vector3 topLeft, Vector3 bottomRight, ShareInfo info)
		{
			// A null info yields no camera and only a warning.
			if (info == null)
			{
				Debug.LogWarning("Create role camera failed. NewPlayer can not be null.");
				return null;
			}
			GameObject RoleCameraobj = new GameObject { name = "RenderRoleCamera" };
			Transform mCameraTransform = RoleCameraobj.transform;
			// Parented to the player so the camera sits 8 units out in the role's local space,
			// turned 180 degrees to face it and rolled 90 degrees.
			mCameraTransform.parent = info.PlayerTran;
			if (info.IsBoy)
				mCameraTransform.localPosition = new Vector3(0.1f, 0.88f, 8f);
			else
				mCameraTransform.localPosition = new Vector3(0.05f, 0.91f, 8f);
			mCameraTransform.localRotation = Quaternion.Euler(new Vector3(0, 180, -90));
			mCameraTransform.localScale = Vector3.zero;

			Camera roleCam = RoleCameraobj.AddComponent<Camera>();
			Vector3 Screent1 = showCamera.WorldToScreenPoint(topLeft);
			Vector3 Screent2 = showCamera.WorldToScreenPoint(bottomRight);
			// Viewport rectangle in 0 to 1 units from the projected corners. Example on a 1000x800
			// screen with top left at (200, 600) and bottom right at (600, 100): x 0.2, y 0.125,
			// width 0.4, height 0.625.
			Rect t = new Rect(Screent1.x / Screen.width, Screent2.y / Screen.height, (Screent2.x - Screent1.x) / Screen.width, (Screent1.y - Screent2.y) / Screen.height);
			// A new camera's rect is full screen, so it is set to the computed rect t when the
			// two differ.
			if (t != roleCam.rect)
				roleCam.rect = t;
			// Clearing only depth keeps the scene camera's image underneath, and the culling mask
			// limits this camera to the player's layer.
			roleCam.clearFlags = CameraClearFlags.Depth;
			roleCam.orthographic = true;
			roleCam.cullingMask = 1 << info.CurrentPlayerLayer;
			// With the camera 8 units away, the 4 to 20 clip range keeps the role in view.
			roleCam.orthographicSize = 0.9f;
			roleCam.depth = cameraDepth;
			roleCam.nearClipPlane = 4f;
			roleCam.farClipPlane = 20f;
			return roleCam;
		}

		/// <summary>
		/// Loads the pose clip, adds it as "SharePose" on layer 2 with weight 1, plays it once, and
		/// cross-fades in over 0.3 seconds, stopping other clips on that layer; missing data only
		/// logs.
		/// </summary>
		private IEnumerator AddMinaRoleAnimation(ShareInfo info)
		{
			if (info != null)
			{
				if (!string.IsNullOrEmpty(m_CurRoleAniName))
				{
					IEnumerator itor = AnimationLoader.LoadSingleAnimation(m_CurRoleAniName);
					while (itor.MoveNext())
					{
						yield return null;
					}
					AnimationClip clip = AnimationLoader.GetAnimationClip(m_CurRoleAniName);
					if (clip != null)
					{
						Animation playerAni = info.RoleBody.animation;
						if (playerAni == null)
						{
							// A role body with no Animation component gets one so the pose can
							// still play.
							playerAni = info.RoleBody.gameObject.AddComponent<Animation>();
						}
						playerAni.AddClip(clip, "SharePose");
						playerAni["SharePose"].wrapMode = WrapMode.Once;
						playerAni["SharePose"].layer = 2;
						playerAni["SharePose"].weight = 1.0f;
						playerAni.CrossFade("SharePose", 0.3f, PlayMode.StopSameLayer);
					}
					else
					{
						Debug.LogWarning("Load share pose failed." + m_CurRoleAniName);
					}
				}
				else
				{
					Debug.LogWarning("Player share pose name is null.");
				}
			}
			else
			{
				Debug.LogError("Add role animation failed,Player can not be null.");
			}
			yield return null;
		}

		/// <summary>
		/// Reverses AddMinaRoleAnimation: stops the pose, removes and destroys its clip, then
		/// releases the loaded animation by name.
		/// </summary>
		private void RestoreMainRoleAnimation(ShareInfo info)
		{
			if (info == null)
			{
				Debug.LogError("Restore role animation failed.Player can not be null.");
				return;
			}
			if (!string.IsNullOrEmpty(m_CurRoleAniName))
			{
				Animation playerAni = info.RoleBody.animation;
				if (playerAni != null)
				{
					playerAni.Stop("SharePose");
					DestroyClip(playerAni, "SharePose");

				}
				AnimationLoader.ReleaseSingleAnimation(m_CurRoleAniName);
			}
			else
			{
				Debug.LogWarning("Restore role pose failed.Pose name is null.");
			}
		}

		/// <summary>
		/// The clip is removed from the component before it is destroyed, so the Animation
		/// component no longer holds it.
		/// </summary>
		private static void DestroyClip(Animation ani, string clipName)
		{
			if (ani != null)
			{
				AnimationClip clip = ani.GetClip(clipName);
				if (clip != null)
				{
					ani.RemoveClip(clip);
					UnityEngine.Object.Destroy(clip);
				}
			}
		}
	}


}
