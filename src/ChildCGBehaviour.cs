using UnityEngine;

public class ChildCGBehaviour : MonoBehaviour
{
}
