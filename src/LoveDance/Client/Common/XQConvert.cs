/*
 * XQConvert turns a string into Base64 TripleDES ciphertext and back, and XQHashtable is a
 * Hashtable that remembers the order in which keys were first added. Encrypt and Decrypt must
 * agree on the key, ECB mode, PKCS7 padding and UTF-16 text encoding, or decryption fails or
 * returns different text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Security;


namespace LoveDance.Client.Common
{
    //Hashtable加序列用
    public class XQConvert
    {
        /// <summary>
        /// Its ASCII bytes become the TripleDES key, so its length must be one TripleDES accepts,
        /// 16 or 24 bytes; any other length throws when assigned to Key.
        /// </summary>
        private static string s_Key = "KEY_PLACEHOLDER_";

        public static string Encrypt(string strContent)
        {//加密用使用TripleDES

            byte[] bSource = System.Text.Encoding.Unicode.GetBytes(strContent);

            byte[] bKey = System.Text.Encoding.ASCII.GetBytes(s_Key);

            TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();

            tripleDes.Key = bKey;

            // ECB uses no IV, so the same plaintext always gives the same Base64 text.
            tripleDes.Mode = CipherMode.ECB;

            tripleDes.Padding = PaddingMode.PKCS7;

            ICryptoTransform ct = tripleDes.CreateEncryptor();

            byte[] resultArray = ct.TransformFinalBlock(bSource, 0, bSource.Length);

            return Convert.ToBase64String(resultArray);
        }

        public static string Decrypt(string strContent)
        {//解密用使用TripleDES

            // Throws FormatException for text that is not valid Base64.
            byte[] bSource = Convert.FromBase64String(strContent);

            byte[] bKey = System.Text.Encoding.ASCII.GetBytes(s_Key);

            TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();

            tripleDes.Key = bKey;

            tripleDes.Mode = CipherMode.ECB;

            tripleDes.Padding = PaddingMode.PKCS7;

            ICryptoTransform ct = tripleDes.CreateDecryptor();

            byte[] resultArray = ct.TransformFinalBlock(bSource, 0, bSource.Length);

            return System.Text.Encoding.Unicode.GetString(resultArray);
        }
    }

    //有序的Hashtable,按加入顺序返回key
    public class XQHashtable : Hashtable
    {
        public XQHashtable()
        { }

        /// <summary>
        /// Holds each key once, in first-insertion order; Keys returns this list itself, so callers
        /// see later changes.
        /// </summary>
        System.Collections.ArrayList list = new System.Collections.ArrayList();//使用非类型化的arraylist作为有序列表，用于保存添加于hashtable的key。 

        public override void Add(object key, object value)//添加新元素
        {
            // A duplicate key is ignored here, where Hashtable.Add would throw ArgumentException.
            if (!this.Contains(key))
            {
                base.Add(key, value);
                list.Add(key);// 记录key的加入顺序
            }
        }

        public override object this[object key]
        {
            get
            {
                return base[key];
            }
            set
            {
                // Setting an existing key only replaces the value, so the key keeps its position.
                if (!this.Contains(key))
                {
                    list.Add(key);// 记录key的加入顺序
                }
                base[key] = value;
            }
        }

        public override void Clear()
        {
            base.Clear();
            list.Clear();//清空key list
        }

        public override void Remove(object key)
        {
            base.Remove(key);
            list.Remove(key);//从列表中移除指定key
        }

        public override ICollection Keys
        {//重写父类的这个属性,以便返回顺序的key
            get
            {
                return list;
            }
        }

        public void Sort()
        {
            // Replaces insertion order with the keys' IComparable order; keys of types that cannot
            // compare throw InvalidOperationException.
            list.Sort();
        }
    }
}
