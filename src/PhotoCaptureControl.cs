using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Capture;

/// <summary>
/// The photo button a window docks under one of its parts (AttachPhotoCapture): a click on it
/// tells the window the photo starts (it hides its UI), captures the cameras at the end of the
/// frame, then tells the window it ended. DettachPhotoCapture takes the button away; AutoPhoto
/// captures at once, without the button (the wedding's end).
/// </summary>
public class PhotoCaptureControl : MonoBehaviour
{
    private static PhotoCaptureControl s_PhotoCapture = null;
    private static CaptureDataBase s_LastPhoto = null;

    private Callback m_OnStartPhoto = null;
    private Callback m_OnEndPhoto = null;
    private bool m_Horizontal = false;

    /// <summary>
    /// Docks the photo button under dock; a horizontal photo when bHorizontal, else vertical.
    /// </summary>
    public static void AttachPhotoCapture(Transform dock, bool bHorizontal, Callback onStartPhoto, Callback onEndPhoto)
    {
        if (s_PhotoCapture == null)
        {
            GameObject go = new GameObject("PhotoCapture");
            s_PhotoCapture = go.AddComponent<PhotoCaptureControl>();
        }
        s_PhotoCapture.m_OnStartPhoto = onStartPhoto;
        s_PhotoCapture.m_OnEndPhoto = onEndPhoto;
        s_PhotoCapture.m_Horizontal = bHorizontal;
        UIUtils.SetParents(s_PhotoCapture.transform, dock);
        s_PhotoCapture.gameObject.SetActive(true);
    }

    /// <summary>
    /// Docks the photo button as above, at the docking window's scale; the last number names
    /// nothing the first commit reads, so it is not kept.
    /// </summary>
    public static void AttachPhotoCapture(Transform dock, Vector3 scale, bool bHorizontal, Callback onStartPhoto, Callback onEndPhoto, int index)
    {
        AttachPhotoCapture(dock, bHorizontal, onStartPhoto, onEndPhoto);
        s_PhotoCapture.transform.localScale = scale;
    }

    /// <summary>
    /// The photo button's object (made if not yet docked), which the docking window places.
    /// </summary>
    public static Transform PhotoCapturePanel
    {
        get
        {
            if (s_PhotoCapture == null)
            {
                GameObject go = new GameObject("PhotoCapture");
                s_PhotoCapture = go.AddComponent<PhotoCaptureControl>();
                go.SetActive(false);
            }
            return s_PhotoCapture.transform;
        }
    }

    /// <summary>
    /// A vertical photo with no start or end handler.
    /// </summary>
    public static void AttachPhotoCapture(Transform dock)
    {
        AttachPhotoCapture(dock, false, null, null);
    }

    public static void DettachPhotoCapture()
    {
        if (s_PhotoCapture != null)
        {
            s_PhotoCapture.m_OnStartPhoto = null;
            s_PhotoCapture.m_OnEndPhoto = null;
            s_PhotoCapture.transform.parent = null;
            s_PhotoCapture.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Scales the docked photo button (a window shrinks it while its photo is taken).
    /// </summary>
    public static void ChangeScale(float scale)
    {
        if (s_PhotoCapture != null)
        {
            s_PhotoCapture.transform.localScale = new Vector3(scale, scale, scale);
        }
    }

    public static void AutoPhoto()
    {
        s_LastPhoto = Capture(false);
    }

    private static CaptureDataBase Capture(bool bHorizontal)
    {
        List<Camera> cams = new List<Camera>();
        if (Camera.main != null)
        {
            cams.Add(Camera.main);
        }
        return new CaptureCameraData().CaptureCamera(cams, Screen.width, Screen.height,
            bHorizontal ? CaptureDataBase.TextureOrientation.Horizontal : CaptureDataBase.TextureOrientation.Vertical);
    }

    private void OnClick()
    {
        StartCoroutine(TakePhoto());
    }

    private IEnumerator TakePhoto()
    {
        if (m_OnStartPhoto != null)
        {
            m_OnStartPhoto();
        }
        // The capture waits for the frame without the window's UI.
        yield return new WaitForEndOfFrame();
        s_LastPhoto = Capture(m_Horizontal);
        if (m_OnEndPhoto != null)
        {
            m_OnEndPhoto();
        }
    }
}
