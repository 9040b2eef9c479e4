/*
 * Walks a byte window from a start offset to an end offset. Every fixed-size read first asks Take
 * whether enough bytes remain. Strings, byte blocks, lists, arrays and dictionaries all begin with
 * GetUShort for their length, so a bad length fails the same way as a short number. Once the error
 * flag is set every later Take fails, so a truncated body decodes as defaults for all remaining
 * fields. The static element readers let the generic collection readers take a method group.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LoveDance.Client.Network
{
    /// <summary>
    /// Reads a message body in the order it was written by NetWriteBuffer: little-endian numbers,
    /// bool as one byte, strings and byte blocks as a ushort byte count followed by the bytes
    /// (strings in UTF-8), lists as a ushort count followed by the elements.
    /// A read past the end returns the default value and sets IsError; the buffer stays at its end.
    /// </summary>
    public class NetReadBuffer
    {
        public NetReadBuffer(byte[] data)
            : this(data, 0, data == null ? 0 : data.Length)
        {
        }

        public NetReadBuffer(byte[] data, int offset, int length)
        {
            // With the one-argument constructor a null array gives length 0, so the first read
            // fails and sets IsError.
            m_Data = data == null ? new byte[0] : data;
            m_nPos = offset;
            // The end is exclusive. NetworkMgr passes a frame with offset 2 and length
            // frame.Length - 2, so reading starts just past the message type and stops at the
            // frame's end.
            m_nEnd = offset + length;
        }

        public bool IsError
        {
            get { return m_bError; }
        }

        private bool Take(int size)
        {
            // Subtracting the position from the end avoids overflow in m_nPos + size. Example:
            // with 3 bytes left, GetUInt asks for 4, so the error flag is set, the position jumps
            // to the end, and 0 is returned.
            if (m_bError || size < 0 || m_nEnd - m_nPos < size)
            {
                m_bError = true;
                m_nPos = m_nEnd;
                return false;
            }
            return true;
        }

        public byte GetByte()
        {
            if (!Take(1))
            {
                return 0;
            }
            return m_Data[m_nPos++];
        }

        public bool GetBool()
        {
            return GetByte() != 0;
        }

        public ushort GetUShort()
        {
            if (!Take(2))
            {
                return 0;
            }
            // Low byte first: the bytes 0x34, 0x12 give 0x1234.
            ushort value = (ushort)(m_Data[m_nPos] | (m_Data[m_nPos + 1] << 8));
            m_nPos += 2;
            return value;
        }

        public int GetInt()
        {
            // The cast keeps the bits in an unchecked context, so 0xFFFFFFFF reads as -1.
            return (int)GetUInt();
        }

        public uint GetUInt()
        {
            if (!Take(4))
            {
                return 0;
            }
            uint value = (uint)(m_Data[m_nPos] | (m_Data[m_nPos + 1] << 8) | (m_Data[m_nPos + 2] << 16) | (m_Data[m_nPos + 3] << 24));
            m_nPos += 4;
            return value;
        }

        public float GetFloat()
        {
            // The uint's bits are reinterpreted as a float through machine-order bytes, which
            // mirrors NetWriteBuffer.PutFloat.
            return BitConverter.ToSingle(BitConverter.GetBytes(GetUInt()), 0);
        }

        /// <summary>
        /// A ushort byte count, then that many UTF-8 bytes.
        /// </summary>
        public string GetPerfixString()
        {
            ushort len = GetUShort();
            // A length of 0 passes Take and yields an empty string without error.
            if (!Take(len))
            {
                return string.Empty;
            }
            string value = Encoding.UTF8.GetString(m_Data, m_nPos, len);
            m_nPos += len;
            return value;
        }

        /// <summary>
        /// A ushort byte count, then that many bytes. An empty block or a failed read gives null.
        /// </summary>
        public byte[] GetFixLenBytes()
        {
            ushort len = GetUShort();
            // A zero length returns null but does not set IsError.
            if (len == 0 || !Take(len))
            {
                return null;
            }
            byte[] value = new byte[len];
            Array.Copy(m_Data, m_nPos, value, 0, len);
            m_nPos += len;
            return value;
        }

        public T GetEnumInt<T>()
        {
            // Reads four bytes; an integer that names no member of T still becomes a T.
            return (T)Enum.ToObject(typeof(T), GetInt());
        }

        public T GetIDoDecode<T>() where T : IDoDecode, new()
        {
            T value = new T();
            // The bool that doDecode returns is not kept; failure shows only through IsError.
            value.doDecode(this);
            return value;
        }

        public List<T> GetList<T>() where T : IDoDecode, new()
        {
            return GetList<T>(DecodeOne<T>);
        }

        public List<T> GetList<T>(Func<NetReadBuffer, T> getter)
        {
            ushort count = GetUShort();
            List<T> list = new List<T>();
            // Stopping on error keeps a bogus count of up to 65535 from looping. The element whose
            // read failed has already been added, with default fields.
            for (int i = 0; i < count && !m_bError; i++)
            {
                list.Add(getter(this));
            }
            return list;
        }

        public T[] GetArray<T>() where T : IDoDecode, new()
        {
            return GetList<T>().ToArray();
        }

        public T[] GetArray<T>(Func<NetReadBuffer, T> getter)
        {
            return GetList<T>(getter).ToArray();
        }

        public Dictionary<K, V> GetDictionary<K, V>(Func<NetReadBuffer, K> keyGetter, Func<NetReadBuffer, V> valueGetter)
        {
            ushort count = GetUShort();
            Dictionary<K, V> dic = new Dictionary<K, V>();
            for (int i = 0; i < count && !m_bError; i++)
            {
                K key = keyGetter(this);
                // The key is read before its value, as on the wire; a repeated key keeps the last
                // value.
                dic[key] = valueGetter(this);
            }
            return dic;
        }

        /// <summary>
        /// Adapts GetIDoDecode to the Func shape that GetList takes.
        /// </summary>
        private static T DecodeOne<T>(NetReadBuffer buffer) where T : IDoDecode, new()
        {
            return buffer.GetIDoDecode<T>();
        }

        // Element readers, for GetList, GetArray and GetDictionary.
        public static bool GetBool(NetReadBuffer buffer)
        {
            return buffer.GetBool();
        }

        public static int GetInt(NetReadBuffer buffer)
        {
            return buffer.GetInt();
        }

        public static uint GetUInt(NetReadBuffer buffer)
        {
            return buffer.GetUInt();
        }

        public static string GetPerfixString(NetReadBuffer buffer)
        {
            return buffer.GetPerfixString();
        }

        public static T GetEnumInt<T>(NetReadBuffer buffer)
        {
            return buffer.GetEnumInt<T>();
        }

        private byte[] m_Data;

        private int m_nPos;

        private int m_nEnd;

        private bool m_bError;
    }
}
