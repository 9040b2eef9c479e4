using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace LoveDance.Client.Network
{
    /// <summary>
    /// Collects a message body in the layout NetReadBuffer reads: little-endian numbers, bool as
    /// one byte, strings as a ushort byte count followed by their UTF-8 bytes, arrays as a ushort
    /// count followed by the elements.
    /// </summary>
    public class NetWriteBuffer
    {
        public void PutByte(byte value)
        {
            m_Stream.WriteByte(value);
        }

        public void PutBool(bool value)
        {
            PutByte(value ? (byte)1 : (byte)0);
        }

        public void PutUShort(ushort value)
        {
            m_Stream.WriteByte((byte)value);
            m_Stream.WriteByte((byte)(value >> 8));
        }

        public void PutInt(int value)
        {
            PutUInt((uint)value);
        }

        public void PutUInt(uint value)
        {
            m_Stream.WriteByte((byte)value);
            m_Stream.WriteByte((byte)(value >> 8));
            m_Stream.WriteByte((byte)(value >> 16));
            m_Stream.WriteByte((byte)(value >> 24));
        }

        public void PutFloat(float value)
        {
            PutUInt(BitConverter.ToUInt32(BitConverter.GetBytes(value), 0));
        }

        public void PutString(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value == null ? string.Empty : value);
            PutUShort((ushort)bytes.Length);
            m_Stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// The colour as one int, red in the high byte, then green, blue and alpha: the form
        /// ColorUtility.GetColor reads back.
        /// </summary>
        public void PutColor(Color value)
        {
            Color32 color = value;
            PutInt((color.r << 24) | (color.g << 16) | (color.b << 8) | color.a);
        }

        public void PutArray(uint[] values)
        {
            int count = values == null ? 0 : values.Length;
            PutUShort((ushort)count);
            for (int i = 0; i < count; i++)
            {
                PutUInt(values[i]);
            }
        }

        public byte[] ToArray()
        {
            return m_Stream.ToArray();
        }

        private MemoryStream m_Stream = new MemoryStream();
    }
}
