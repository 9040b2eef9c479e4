/*
 * Builds a capture result: CaptureCamera stores the orientation and a new RGB24 texture of the
 * given width and height without mipmaps. It returns the same object, so the result can be passed
 * on at once.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Capture
{
    /// <summary>
    /// 把几个相机看到的画面截成一张图，用于分享
    /// </summary>
    public class CaptureCameraData : CaptureDataBase
    {
        /// <summary>
        /// 截图来自哪个界面
        /// </summary>
        public ShareUIFlag m_ShareUI;

        /// <summary>
        /// 按顺序绘制这些相机，得到width×height的图片（这里没有绘制，图片为空白）
        /// </summary>
        public CaptureCameraData CaptureCamera(List<Camera> cameras, int width, int height, TextureOrientation orientation)
        {
            m_Orientation = orientation;
            m_Texture = new Texture2D(width, height, TextureFormat.RGB24, false);
            return this;
        }
    }
}
