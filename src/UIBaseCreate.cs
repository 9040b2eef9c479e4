using UnityEngine;

/// <summary>
/// A part of a UIWndEx window that the window's UIBaseMgr keeps with it.
/// </summary>
public abstract class UIBaseCreate : MonoBehaviour
{
}
