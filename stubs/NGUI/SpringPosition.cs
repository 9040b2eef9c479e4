// Stand-in for NGUI's SpringPosition: eases the object's localPosition to a target over frames, then
// disables itself and calls eventReceiver's callWhenFinished. Time here always runs at scale 1, so
// ignoreTimeScale changes nothing.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public bool ignoreTimeScale = false;
	public string callWhenFinished;
	public GameObject eventReceiver;

	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 pos = Vector3.Lerp(transform.localPosition, target, 1f - Mathf.Exp(-strength * Time.deltaTime));
		if ((pos - target).magnitude < 0.01f)
		{
			transform.localPosition = target;
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			{
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			transform.localPosition = pos;
		}
	}
}
