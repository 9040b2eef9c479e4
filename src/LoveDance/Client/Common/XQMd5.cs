/*
 * Computes MD5 digests of a string, a file or a byte array. The string version returns the raw 16
 * bytes, while the file and byte versions return 32 lowercase hex characters.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace LoveDance.Client.Common
{
	public class XQMD5
	{
		//计算字符串的MD5值并返回字节数组
		public static byte[] getMd5Hash(string input)
		{
			MD5 md5Hash = MD5.Create();

			// Convert the input string to a byte array and compute the hash.
			byte[] data = md5Hash.ComputeHash(Encoding.Default.GetBytes(input));
			return data;
		}

		// 计算文件的Md5
		public static string GetFileMd5String(string filePath)
		{
			if (!File.Exists(filePath))
			{
				// A missing file yields an empty string, not an exception.
				return string.Empty;
			}

			// Hash字符串缓冲区
			StringBuilder sb = new StringBuilder();
			using (MD5 md5 = MD5.Create())
			{
				using (System.IO.FileStream fileStream = System.IO.File.OpenRead(filePath))
				{
					byte[] md5Val = md5.ComputeHash(fileStream);
					foreach (byte b in md5Val)
					{
						//把每个字节转成16进制的
						sb.Append(b.ToString("x2"));
					}
					fileStream.Close();
				}
			}

			return sb.ToString();
		}

		// 计算字节的Md5值
		public static string GetByteMd5String(byte[] srcArr)
		{
			// Hash字符串缓冲区
			StringBuilder sb = new StringBuilder();
			// A null array gives an empty string, but an empty array is still hashed and gives a
			// full 32-character digest, with x2 padding each byte, e.g. 10 becomes 0a.
			if (srcArr != null)
			{
				using (MD5 md5 = MD5.Create())
				{
					byte[] md5Val = md5.ComputeHash(srcArr);
					foreach (byte b in md5Val)
					{
						sb.Append(b.ToString("x2"));
					}
				}
			}
			return sb.ToString();
		}

	}
}
