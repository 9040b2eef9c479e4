/*
 * Reads one chat colour row from the static data stream and turns its packed ARGB value into a
 * Unity colour; a row whose id is zero or less counts as invalid.
 */
using UnityEngine;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// One chat colour: id short, colour uint as 0xAARRGGBB.
    /// </summary>
    public class CChatColorInfo : IStaticDataBase<short>, IXQFileLoadable
    {
        public short Key { get; private set; }

        public Color ARGBColor { get; private set; }

        public bool IsDataValid
        {
            get { return Key > 0; }
        }

        public bool Load(XQFileStream file)
        {
            // A null or closed stream returns false before any field is read, leaving the previous
            // values in place.
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            Key = file.ReadShort();
            uint argb = file.ReadUInt();
            // The top byte is alpha, then red, green and blue, e.g. 0x80FF0000 gives red 255,
            // green 0, blue 0 and alpha 128.
            ARGBColor = new Color32((byte)(argb >> 16), (byte)(argb >> 8), (byte)argb, (byte)(argb >> 24));
            return true;
        }
    }
}
