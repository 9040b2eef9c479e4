// Stand-in for NGUI's UIButtonScale: scales a button while hovered or pressed; with nothing drawn it
// only exists to be switched on and off.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
}
