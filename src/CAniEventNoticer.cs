using UnityEngine;

/// <summary>
/// Sits on a role body to take the events its animations fire; the personal board removes it
/// before it prepares new poses.
/// </summary>
public class CAniEventNoticer : MonoBehaviour
{
}
