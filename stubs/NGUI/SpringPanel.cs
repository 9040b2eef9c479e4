// Stand-in for NGUI's SpringPanel: eases a draggable panel's content to a target position over
// frames (moving it through UIDraggablePanel.MoveRelative), then calls onFinished.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * Time.deltaTime));
		bool done = (after - target).magnitude < 0.01f;
		if (done) after = target;
		GetComponent<UIDraggablePanel>().MoveRelative(after - before);
		if (done)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}
}
