using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// 角色的轴心：身体和骨骼的根，以及一个始终朝向相机的节点（挂头顶信息）
/// </summary>
public class PlayerPivot : MonoBehaviour
{
	private Transform m_Body = null;
	private Transform m_RootBone = null;
	private Transform m_PivotLookCamera = null;
	private bool m_LookCamera = true;

	public Transform PivotLookCamera
	{
		get
		{
			if (m_PivotLookCamera == null)
			{
				GameObject go = new GameObject("PivotLookCamera");
				m_PivotLookCamera = go.transform;
				m_PivotLookCamera.parent = transform;
				m_PivotLookCamera.localPosition = Vector3.zero;
				m_PivotLookCamera.localRotation = Quaternion.identity;
			}
			return m_PivotLookCamera;
		}
	}

	public Transform Body
	{
		get { return m_Body; }
	}

	public Transform RootBone
	{
		get { return m_RootBone; }
	}

	/// <summary>
	/// 设置身体、层和根骨骼
	/// </summary>
	public void AwakeEx(Transform body, GameLayer layer, Transform rootBone)
	{
		m_Body = body;
		m_RootBone = rootBone;
		PivotLookCamera.gameObject.layer = (int)layer;
	}

	/// <summary>
	/// isSwitch为true时（拍照等）朝向节点不再跟着相机转
	/// </summary>
	public void SwitchCamera(bool isSwitch)
	{
		m_LookCamera = !isSwitch;
	}

	void LateUpdate()
	{
		Camera cam = Camera.main;
		if (m_LookCamera && cam != null && m_PivotLookCamera != null)
		{
			m_PivotLookCamera.rotation = cam.transform.rotation;
		}
	}
}
