// Stand-in for Unity's UnityEngine.Camera: its settings keep their values (nothing is drawn).
// World space is taken as screen space: a world point is the screen point with the same
// coordinates, and a viewport point (0..1) is scaled by the screen size.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public int cullingMask = -1;
		public float depth;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		/// <summary>The first enabled camera tagged "MainCamera", or null.</summary>
		public static Camera main
		{
			get
			{
				Object[] cameras = FindObjectsOfType(typeof(Camera));
				for (int i = 0; i < cameras.Length; i++)
				{
					Camera camera = (Camera)cameras[i];
					if (camera.enabled && camera.gameObject.tag == "MainCamera")
					{
						return camera;
					}
				}
				return null;
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return position;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
		}
	}
}
