// Stand-in for Unity's UnityEngine.WWW: fetches a file:// or http(s):// URL for real on a
// background task. A coroutine polls isDone, or yields the WWW itself (it waits while not done).
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient();

		volatile bool m_Done;
		byte[] m_Bytes;
		string m_Error;

		public WWW(string url)
		{
			Task.Run(delegate { Fetch(url); });
		}

		void Fetch(string url)
		{
			try
			{
				Uri uri;
				if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
				{
					using (HttpResponseMessage response = s_Client.GetAsync(uri).Result)
					{
						if (response.IsSuccessStatusCode)
						{
							m_Bytes = response.Content.ReadAsByteArrayAsync().Result;
						}
						else
						{
							m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
						}
					}
				}
				else
				{
					// file:// URLs, and plain paths as Unity also takes them; a relative path is
					// under the run folder.
					string path = uri != null && uri.IsFile ? uri.LocalPath : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, url);
					m_Bytes = File.ReadAllBytes(path);
				}
			}
			catch (Exception e)
			{
				Exception inner = e is AggregateException && e.InnerException != null ? e.InnerException : e;
				m_Error = inner.Message;
			}
			m_Done = true;
		}

		public bool isDone
		{
			get { return m_Done; }
		}

		public override bool keepWaiting
		{
			get { return !m_Done; }
		}

		/// <summary>Null while loading or when it failed, otherwise why it failed.</summary>
		public string error
		{
			get { return m_Done ? m_Error : null; }
		}

		public byte[] bytes
		{
			get { return m_Done && m_Bytes != null ? m_Bytes : new byte[0]; }
		}

		/// <summary>The bytes as UTF-8 text, without a byte order mark.</summary>
		public string text
		{
			get { return new System.Text.UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF'); }
		}

		public void Dispose()
		{
		}
	}
}
