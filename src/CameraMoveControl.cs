/*
 * Moves a camera from touch input: a one-finger drag orbits it around the world Y axis or raises
 * and lowers it, and a two-finger pinch moves it along its view direction. Update reads the
 * touches each frame and calls Roletation, Move or scale.
 */
using UnityEngine;

public class CameraMoveControl : MonoBehaviour {

	[SerializeField]
	Vector2 m_MoveSpeed = new Vector2(0,0);
	[SerializeField]
	Camera m_RenderCamera;
	[SerializeField]
	private float m_fScaleSpeed = 1f; 
	Vector2 m_MinMaxCamreaY;
	// Use this for initialization
	void Start () {
		// Move clamps the camera height to 0 through 5.2; before Start runs, both limits are zero.
		m_MinMaxCamreaY.x = 0.0f;
		m_MinMaxCamreaY.y = 5.2f;
	}

	public void Roletation(float arc)
	{
		m_RenderCamera.transform.RotateAround(Vector3.zero, Vector3.up, arc);
	}

	public void Move(float y)
	{
		 Vector3 v =m_RenderCamera.transform.position;
		v.y += y;
		if (v.y < m_MinMaxCamreaY.x)
		{
			v.y = m_MinMaxCamreaY.x; 
		}
		if (v.y >m_MinMaxCamreaY.y)
		{
			v.y = m_MinMaxCamreaY.y;
		}
		m_RenderCamera.transform.position = v;
	}

	public void scale(float nValue)
	{ 
		m_RenderCamera.transform.Translate(Vector3.back * (nValue / 100.0f));  
	}

	// Update is called once per frame
	void Update () {

		if (Input.touchCount > 0)
		{
			if (Input.touchCount == 1)
			{ 
				if (Input.GetTouch(0).phase == TouchPhase.Moved)
				{ 
					Vector2 v2 = Input.GetTouch(0).deltaPosition; 
					// The larger axis picks the action and the drag length sets its size: a delta
					// of (3,4) calls Move with -5 times m_MoveSpeed.y.
					if (Mathf.Abs(v2.x) > Mathf.Abs(v2.y))
					{
						float jj = -1.0f * m_MoveSpeed.x;
						if (v2.x>0)
						{
							jj = m_MoveSpeed.x;
						}
						Roletation(jj * Vector2.Distance(Vector2.zero, v2));
					}
					else
					{
						float jj = -1.0f * m_MoveSpeed.y;
						if (v2.y <0)
						{
							jj = m_MoveSpeed.y;
						}
						Move(jj * Vector2.Distance(Vector2.zero, v2));
					} 
				}  
			}
			else if(Input.GetTouch(0).phase == TouchPhase.Moved && Input.GetTouch(1).phase == TouchPhase.Moved){ 
				// Finger spacing a frame ago minus spacing now; spreading the fingers gives a
				// negative value, so scale moves the camera forward.
				float nDis1 = Vector2.Distance(Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition, Input.GetTouch(1).position -Input.GetTouch(1).deltaPosition);
				float nDis2 = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
 				scale((nDis1 - nDis2) *m_fScaleSpeed );
			}
		}
	}

	void OnDestory()
	{

	}
}
