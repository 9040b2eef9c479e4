using System;
using System.IO;
using System.Text;
using UnityEngine;
using LoveDance.Client.Data;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// Reads a static data table: the whole file (or buffer) is held in memory and read front to
    /// back. Numbers are little-endian; a string is a ushort byte count followed by its UTF-8
    /// bytes; an array is a ushort count followed by its elements.
    /// A read that runs past the end returns the type's default and closes the stream, so the
    /// loaders' IsOpen checks see a short file as a failed one.
    /// </summary>
    public class XQFileStream
    {
        private byte[] m_Buffer = null;
        private int m_Pos = 0;
        private bool m_bOpen = false;
        private bool m_bReadFailed = false;

        public XQFileStream()
        {
        }

        /// <summary>
        /// Opens a table file; a missing or unreadable file leaves the stream closed.
        /// </summary>
        public bool Open(string path)
        {
            Close();
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                try
                {
                    return Open(File.ReadAllBytes(path));
                }
                catch (IOException e)
                {
                    Debug.LogError("XQFileStream open " + path + " failed: " + e.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Opens a buffer already read; null or empty leaves the stream closed.
        /// </summary>
        public bool Open(byte[] bytes)
        {
            Close();
            m_bReadFailed = false;
            if (bytes != null && bytes.Length > 0)
            {
                m_Buffer = bytes;
                m_bOpen = true;
            }
            return m_bOpen;
        }

        public bool IsOpen()
        {
            return m_bOpen;
        }

        /// <summary>
        /// True once a read has run past the end of the data.
        /// </summary>
        public bool ReadFailed
        {
            get { return m_bReadFailed; }
        }

        public void Close()
        {
            m_bOpen = false;
            m_Buffer = null;
            m_Pos = 0;
        }

        private bool Take(int count)
        {
            if (m_bOpen && m_Pos + count <= m_Buffer.Length)
            {
                return true;
            }
            if (m_bOpen)
            {
                m_bReadFailed = true;
                Close();
            }
            return false;
        }

        public byte ReadByte()
        {
            if (!Take(1))
            {
                return 0;
            }
            return m_Buffer[m_Pos++];
        }

        public bool ReadBool()
        {
            return ReadByte() != 0;
        }

        public short ReadShort()
        {
            if (!Take(2))
            {
                return 0;
            }
            short value = (short)(m_Buffer[m_Pos] | (m_Buffer[m_Pos + 1] << 8));
            m_Pos += 2;
            return value;
        }

        public ushort ReadUShort()
        {
            return (ushort)ReadShort();
        }

        public int ReadInt()
        {
            if (!Take(4))
            {
                return 0;
            }
            int value = m_Buffer[m_Pos] | (m_Buffer[m_Pos + 1] << 8) | (m_Buffer[m_Pos + 2] << 16) | (m_Buffer[m_Pos + 3] << 24);
            m_Pos += 4;
            return value;
        }

        public uint ReadUInt()
        {
            return (uint)ReadInt();
        }

        public float ReadFloat()
        {
            if (!Take(4))
            {
                return 0f;
            }
            float value = BitConverter.ToSingle(m_Buffer, m_Pos);
            m_Pos += 4;
            return value;
        }

        public Vector2 ReadVector2()
        {
            float x = ReadFloat();
            float y = ReadFloat();
            return new Vector2(x, y);
        }

        /// <summary>
        /// A ushort byte count, then the UTF-8 bytes.
        /// </summary>
        public string ReadString()
        {
            ushort length = ReadUShort();
            string value = string.Empty;
            ReadString(ref value, length);
            return value;
        }

        /// <summary>
        /// Reads a string of a byte count the caller has read before.
        /// </summary>
        public void ReadString(ref string value, ushort length)
        {
            if (!Take(length))
            {
                value = string.Empty;
                return;
            }
            value = Encoding.UTF8.GetString(m_Buffer, m_Pos, length);
            m_Pos += length;
        }

        public void ReadString2(ref string value, ushort length)
        {
            ReadString(ref value, length);
        }

        /// <summary>
        /// One string split at the separator.
        /// </summary>
        public string[] ReadStringArr(char separator)
        {
            return ReadString().Split(separator);
        }

        public static string ReadString(XQFileStream file)
        {
            return file.ReadString();
        }

        public void ReadByte(ref byte value)
        {
            value = ReadByte();
        }

        public void ReadBool(ref bool value)
        {
            value = ReadBool();
        }

        public void ReadUShort(ref ushort value)
        {
            value = ReadUShort();
        }

        public void ReadInt(ref int value)
        {
            value = ReadInt();
        }

        public void ReadUInt(ref uint value)
        {
            value = ReadUInt();
        }

        /// <summary>
        /// A ushort count, then each element through the reader.
        /// </summary>
        public T[] ReadArray<T>(Func<XQFileStream, T> reader)
        {
            ushort count = ReadUShort();
            T[] array = new T[count];
            for (int i = 0; i < count; i++)
            {
                array[i] = reader(this);
            }
            return array;
        }

        /// <summary>
        /// A ushort count, then each element loading itself.
        /// </summary>
        public T[] ReadArray<T>() where T : IXQFileLoadable, new()
        {
            return ReadArray<T>(delegate(XQFileStream file) { return file.ReadIXQFileLoadable<T>(); });
        }

        public T ReadIXQFileLoadable<T>() where T : IXQFileLoadable, new()
        {
            T value = new T();
            value.Load(this);
            return value;
        }
    }
}
