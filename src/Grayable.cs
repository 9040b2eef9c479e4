/*
 * Fades a tinted plane in front of a camera to dim the view, and fades it out again. Gray(true)
 * builds the plane just past the near clip plane, parents it to the camera and plays a clip from
 * GetClip on the material colour's alpha. Gray(false) plays the reverse clip and destroys the
 * plane once m_Time has passed, while OnEndGary removes it at once.
 */
using UnityEngine;


using System;

using System.Security;


public class Grayable : MonoBehaviour
{
	[SerializeField]
	Camera m_Camera;
	Animation m_AI;

    [SerializeField]
    float m_Time;

    [SerializeField]
    Shader m_Shader;
   
	[SerializeField]
	Color m_Color=Color.white;

    [SerializeField]
	float m_offset;

	GameObject m_Plane; 
	AnimationClip GetClip(bool bGray)
	{
		// Fading in animates alpha from 0 to m_Color.a over m_Time seconds; fading out animates it
		// from m_Color.a down to 0.
		AnimationClip ac= new AnimationClip();
		if(bGray)
		{
			Keyframe[] keys1 = new Keyframe[2];
			keys1[0].value = 0;
			keys1[0].time = 0.0f;
			keys1[1].value = m_Color.a;
			keys1[1].time = m_Time;
			AnimationCurve ac1 = new AnimationCurve(keys1);
			ac.SetCurve("", typeof(Material), "_Color.a", ac1);
		}else
		{
			Keyframe[] keys1 = new Keyframe[2];
			keys1[1].value = m_Color.a;
			keys1[1].time = 0;
			keys1[0].value = 0.0f;
			keys1[0].time = m_Time;
			
			AnimationCurve ac1 = new AnimationCurve(keys1);
			ac.SetCurve("", typeof(Material), "_Color.a", ac1);
		}
		return ac;
	}
	void OnEndGary()
	{
		if(m_Plane!= null)
		{
            Destroy(m_Plane);
			m_Plane = null;
		}
	}

 
	void Gray(bool bGray)
	{
		if(bGray)
		{
			m_Plane = GameObject.CreatePrimitive(PrimitiveType.Plane);
			m_Plane.GetComponent<MeshRenderer>().material = new Material(m_Shader);
			m_Plane.GetComponent<MeshRenderer>().material.color = m_Color;
			
			Quaternion eular ;
			eular.x =0;
			eular.y =0;
			eular.z =0;
			eular.w =0;
			Vector3 v3 = Vector3.zero;
			// A 270 degree turn about X points the plane's visible side back toward the camera.
			v3.x = 270;
			eular.eulerAngles = v3;
		
			v3 =Vector3.zero;
			// m_offset sets how far past the near clip plane the plane sits.
			v3.z = m_Camera.nearClipPlane + m_offset;
			v3 = m_Camera.ViewportToWorldPoint(v3);
			m_Plane.transform.parent = m_Camera.transform;
			m_Plane.transform.position = v3;
			m_Plane.transform.localRotation = eular;
			m_AI = m_Plane.AddComponent<Animation>();
			AnimationClip ac= GetClip(bGray);
			if(ac != null)
			{
                m_AI.AddClip(ac, "Gray");
				m_AI["Gray"].wrapMode = WrapMode.ClampForever;
                m_AI.Play("Gray");
			}else
			{
				UnityEngine.Object.DestroyObject(m_Plane);
				m_Plane = null;
			}
		}else
		{
			if(m_Plane != null && m_AI != null)
			{
				AnimationClip ac= GetClip(bGray);
				if(ac != null)
				{
					m_AI.AddClip(ac, "Gray1");
					m_AI["Gray1"].wrapMode = WrapMode.Once;
					m_AI.Play("Gray1");
				}
                // Destruction waits m_Time so the fade-out clip can finish; clearing the field
                // right away lets a later Gray(true) build a new plane.
                Destroy(m_Plane, m_Time);
				m_Plane = null;
			}
		}
	}
}
