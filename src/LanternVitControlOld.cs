using UnityEngine;

/// <summary>
/// The lantern world's vitality bar (made from its prefab by the world window, CreatePrefab);
/// the window asks nothing of it.
/// </summary>
public class LanternVitControlOld : MonoBehaviour
{
}
