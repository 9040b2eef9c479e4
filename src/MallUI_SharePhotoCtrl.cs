/*
 * Supplies the share-photo view. It loads a named background texture into a UI texture and exposes
 * the capture camera and two dock transforms, whose world positions bound the role camera area.
 * InitSharePhoto must run as a coroutine before the background appears, and ReleaseBGTexture
 * undoes it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using LoveDance.Client.Logic;
using LoveDance.Client.Loader;

public class MallUI_SharePhotoCtrl : MonoBehaviour 
{
    //背景图
    [SerializeField]
    private UITexture m_BGTexture;

    //拍照相机
    [SerializeField]
    private Camera m_SharePhotoCamera;
    [SerializeField]
    private Transform m_RoleCameTLDock;
    [SerializeField]
    private Transform m_RoleCamBRDock;

    private string mstrBGName = "huiguniangzhiye";

    public void ReleaseBGTexture()
    {
        // Clearing the widget first stops it from referencing the texture that is released next.
        m_BGTexture.mainTexture = null;
        ExtraLoader.ReleaseExtraTexture(mstrBGName);
    }

    public IEnumerator InitSharePhoto()
    {
        // The background stays hidden unless a main player exists and the texture loads.
        m_BGTexture.gameObject.SetActive(false);

        PlayerBase myPlayer = CommonLogicData.MainPlayer;

        if (myPlayer != null)
        {
            //背景图
            {
                IEnumerator itor = ExtraLoader.LoadExtraTextureSync(mstrBGName);
                // Steps the loader one frame at a time, so loading spreads across frames of the
                // caller's coroutine.
                while (itor.MoveNext())
                {
                    yield return null;
                }

                Texture tex = ExtraLoader.GetExtraTexture(mstrBGName);
                // If the load produced no texture, the widget stays hidden.
                if (tex != null)
                {
                    m_BGTexture.mainTexture = tex;
                    m_BGTexture.gameObject.SetActive(true);
                }
            }
        }
    }

    public Camera GetSharePhotoCamera()
    {
        return this.m_SharePhotoCamera;
    }

    public Vector3 GetRoleCamTopLeftDock()
    {
        // Returns the world position, not the local one.
        return this.m_RoleCameTLDock.position;
    }

    public Vector3 GetRoleCamBottomRightDock()
    {
        return this.m_RoleCamBRDock.position;
    }
}
