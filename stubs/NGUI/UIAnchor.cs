// Stand-in for NGUI's UIAnchor: pins an object to a side of the screen seen by uiCamera. There is no
// screen, so it keeps its camera only.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;
}
