using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 界面角色相机的层级：不同层级的相机用不同的近、远裁剪面，互不遮挡
    /// </summary>
    public class CameraLevel
    {
        public const int Default = 0;
        public const int UIPlayer = 1;
        public const int UICross = 2;

        private Vector2 m_Level;

        public CameraLevel(int level)
        {
            switch (level)
            {
                case UIPlayer:
                    m_Level = new Vector2(1f, 20f);
                    break;
                case UICross:
                    m_Level = new Vector2(2f, 10f);
                    break;
                default:
                    m_Level = new Vector2(0.3f, 50f);
                    break;
            }
        }

        /// <summary>
        /// x为近裁剪面，y为远裁剪面。No table or message gives the planes; the values only keep the levels apart.
        /// </summary>
        public Vector2 Level
        {
            get { return m_Level; }
        }
    }
}
