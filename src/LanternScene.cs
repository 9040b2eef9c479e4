using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// The lantern world's scene script (on the scene's root, beside its behaviour): the magic book,
/// the map the camera moves over (one place per LanternCameraDirection), and the fading of the
/// book's parts. Its animations are played on m_BookAnimation by name; the engine here draws
/// nothing, so each step calls its handler once it is started.
/// </summary>
public class LanternScene : MonoBehaviour
{
    [SerializeField]
    private Animation m_BookAnimation;
    [SerializeField]
    private Transform m_CameraTrans;
    [SerializeField]
    private Transform[] m_CameraPos;

    public void OpenMagicBook(Callback onOpened)
    {
        PlayBook("OpenBook");
        if (onOpened != null)
        {
            onOpened();
        }
    }

    /// <summary>
    /// Fades the listed parts out with the book's animation aniName (it names the parts it fades),
    /// then calls onFinished.
    /// </summary>
    public void DoTweenAlphaFadeOut(List<LanternTweenAlphaType> list, string aniName, Callback onFinished)
    {
        PlayBook(aniName);
        if (onFinished != null)
        {
            onFinished();
        }
    }

    /// <summary>
    /// The new page is up: the book's page animation ends on it.
    /// </summary>
    public void FinishTweenAlphaFadeOut()
    {
        PlayBook("PageShown");
    }

    /// <summary>
    /// The camera goes to the map place of that direction (none past the places), then onMoved.
    /// </summary>
    public void MoveCamerToStage(int cameraDir, Callback onMoved)
    {
        int index = cameraDir - (int)LanternCameraDirection.Camera1;
        if (m_CameraTrans != null && m_CameraPos != null && index >= 0 && index < m_CameraPos.Length && m_CameraPos[index] != null)
        {
            m_CameraTrans.position = m_CameraPos[index].position;
            m_CameraTrans.rotation = m_CameraPos[index].rotation;
        }
        if (onMoved != null)
        {
            onMoved();
        }
    }

    /// <summary>
    /// The map turns to the chosen zone's, then onChanged.
    /// </summary>
    public void ChangeMap(Callback onChanged)
    {
        PlayBook("ChangeMap");
        if (onChanged != null)
        {
            onChanged();
        }
    }

    private void PlayBook(string aniName)
    {
        if (m_BookAnimation != null && !string.IsNullOrEmpty(aniName))
        {
            m_BookAnimation.Play(aniName);
        }
    }
}
