/*
 * Keeps this camera across scene loads and, after each of its renders, clears only the depth
 * buffer.
 */
using UnityEngine;
[RequireComponent(typeof(Camera))]
public class CameraClearExtend : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    private void OnPostRender()
    {
        GL.Clear(true, false, Color.black);
    }
}
