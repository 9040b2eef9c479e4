/*
 * Keeps a child node, created on first use, turned the same way as the main camera every frame
 * unless switched off; AwakeEx puts that node on the role's layer.
 */
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// 角色的轴心：一个始终朝向相机的节点（挂头顶信息）
/// </summary>
public class PlayerPivot : MonoBehaviour
{
	private Transform m_PivotLookCamera = null;
	private bool m_LookCamera = true;

	public Transform PivotLookCamera
	{
		get
		{
			// Created on first access at the pivot's origin with no rotation.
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

	/// <summary>
	/// 朝向节点放到角色的层上（身体和根骨骼这里没有谁要用）
	/// </summary>
	public void AwakeEx(Transform body, GameLayer layer, Transform rootBone)
	{
		PivotLookCamera.gameObject.layer = (int)layer;
	}

	/// <summary>
	/// isSwitch为true时（拍照等）朝向节点不再跟着相机转
	/// </summary>
	public void SwitchCamera(bool isSwitch)
	{
		// true stops the node following the camera; false resumes it.
		m_LookCamera = !isSwitch;
	}

	/// <summary>
	/// LateUpdate runs after the frame's movement, so the node takes the camera's final rotation;
	/// it never creates the node itself.
	/// </summary>
	void LateUpdate()
	{
		Camera cam = Camera.main;
		if (m_LookCamera && cam != null && m_PivotLookCamera != null)
		{
			m_PivotLookCamera.rotation = cam.transform.rotation;
		}
	}
}
