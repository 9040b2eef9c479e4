using UnityEngine;

/// <summary>
/// The medal icon, the target of a medal reward's button message.
/// </summary>
public class MedalGlodIcon : MonoBehaviour
{
}
