/*
 * One effect resource record. Load reads the id, the resource name and a two-component display
 * size in that order, and returns false without reading if the stream is null or closed.
 */
using LoveDance.Client.Common;
using UnityEngine;


namespace LoveDance.Client.Data.ResData
{
    public class CResEffectInfo : IStaticDataBase, IXQFileLoadable
    {
        /// <summary>
        /// Setters are private, so Load is the only way these values change after construction.
        /// </summary>
        public uint ID { get; private set; }
        /// 特效名
        public string ResName { get; private set; }
        /// 显示大小
        public Vector2 Size { get; private set; }

        public CResEffectInfo()
        {
        }

        public bool Load(XQFileStream file)
        {
            if (null == file || false == file.IsOpen())
            {
                return false;
            }

            ID = file.ReadUInt();
            ResName = file.ReadString();
            Size = file.ReadVector2();

            return true;
        }
    }
}
