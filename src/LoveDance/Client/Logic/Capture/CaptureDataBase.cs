/*
 * Abstract holder of a capture's texture and orientation, with a callback type that receives the
 * finished capture. The texture starts null and the orientation horizontal until a subclass fills
 * them.
 */
using UnityEngine;

namespace LoveDance.Client.Logic.Capture
{
    /// <summary>
    /// 一次截图的结果：截出的图片和它的方向
    /// </summary>
    public abstract class CaptureDataBase
    {
        public delegate void CaptureCallback(CaptureDataBase captureData);

        public enum TextureOrientation
        {
            Horizontal,
            Vertical,
        }

        /// <summary>
        /// 截出的图片
        /// </summary>
        public Texture2D m_Texture = null;

        public TextureOrientation m_Orientation = TextureOrientation.Horizontal;
    }
}
