/*
 * Lazily loads server endpoint addresses and ports from Servers.ini in a directory set by
 * InitServerSetting and exposes them as static properties. The private serversetting getter builds
 * the single instance on first use, reading each key with a hard-coded default. Setters update the
 * cached field and write to the ini every time without comparing, and the download URL and photo
 * wall IP setters ignore null or empty input.
 */
using System;
using System.Text;
using System.Net.Sockets;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Setting
{
	/// <summary>
	/// Static facade over a single instance, in the same style as PlayerSetting but without change
	/// checks in the setters.
	/// </summary>
	public class ServerSetting
	{
		private static ServerSetting s_ServerSetting = null;
		/// <summary>
		/// Prefix joined straight to "Servers.ini", so it must end with a path separator;
		/// InitServerSetting has to set it before first access.
		/// </summary>
		private static string s_AssetDir = string.Empty;
		private XQIni m_ServerData = new XQIni();
		
		/// <summary>
		/// Writes on every assignment, even when the value is unchanged.
		/// </summary>
		public static string ServerIP 
		{
			get{ return serversetting.m_strServIP; }
			set { 
				serversetting.m_strServIP = value;
				serversetting.m_ServerData.SetString( "Server", "serverIp", value);
			}
		}

		public static int ServerPort 
		{
			get{ return serversetting.m_nServPort; }
			set { serversetting.m_nServPort = value; serversetting.m_ServerData.SetInt( "Server", "serverport", value ); }
		}

		public static string UploadIP 
		{
			get{ return serversetting.m_strUploadIp; }
			set 
			{ 
				serversetting.m_strUploadIp = value; 
				serversetting.m_ServerData.SetString( "Upload", "UploadIp", value);
			}
		}

		public static int UploadPort 
		{
			get{ return serversetting.m_nUploadPort; }
			set { serversetting.m_nUploadPort = value; serversetting.m_ServerData.SetInt( "Upload", "UploadPort", value ); }
		}

		public static string DownloadIP 
		{
			get{ return serversetting.m_strDownloadIp; }
			set 
			{ 
				serversetting.m_strDownloadIp = value; 
				serversetting.m_ServerData.SetString( "Download", "DownloadIp", value);
			}
		}

		public static int DownloadPort 
		{
			get{ return serversetting.m_nDownloadPort; }
			set { serversetting.m_nDownloadPort = value; serversetting.m_ServerData.SetInt( "Download", "DownloadPort", value ); }
		}

		/// <summary>
		/// Null or empty input is ignored, so this setter cannot clear the URL.
		/// </summary>
		public static string WWWDownLoadUrl 
		{
			get{ return serversetting.m_strWWWDownLoadUrl; }
			set { 
				if (!String.IsNullOrEmpty(value))
				{
					serversetting.m_strWWWDownLoadUrl = value; 
					serversetting.m_ServerData.SetString( "WWWDownload", "url", value);
				}
			}
		}

		public static string PhotoWallDownloadIP 
		{
			get{ return serversetting.m_strPhotoWallDownloadIP; }
			set 
			{ 
				if (!String.IsNullOrEmpty(value)) {
					serversetting.m_strPhotoWallDownloadIP = value; 
					serversetting.m_ServerData.SetString("PhotoWallDownload", "IP", value);
				}
			}
		}

		public static int PhotoWallDownloadPort 
		{
			get{ return serversetting.m_nPhotoWallDownloadPort; }
			set { serversetting.m_nPhotoWallDownloadPort = value; serversetting.m_ServerData.SetInt("PhotoWallDownload", "Port", value); }
		}

		public static string PhotoWallUploadIP 
		{
			get{ return serversetting.m_strPhotoWallUploadIP; }
			set 
			{ 
				if (!String.IsNullOrEmpty(value)) {
					serversetting.m_strPhotoWallUploadIP = value; 
					serversetting.m_ServerData.SetString("PhotoWallUpload", "IP", value);
				}
			}
		}

		public static int PhotoWallUploadPort 
		{
			get{ return serversetting.m_nPhotoWallUploadPort; }
			set { serversetting.m_nPhotoWallUploadPort = value; serversetting.m_ServerData.SetInt("PhotoWallUpload", "Port", value); }
		}
		
		public ServerSetting()
		{
		}

		/// <summary>
		/// First access creates the instance and loads the ini; each key falls back to the default
		/// written next to it when missing.
		/// </summary>
		private static ServerSetting serversetting { 
			get {
				if (null == s_ServerSetting) {
					s_ServerSetting = new ServerSetting();
					s_ServerSetting.m_ServerData.LoadIni( s_AssetDir + "Servers.ini", false, false );
					
					s_ServerSetting.m_strServIP = s_ServerSetting.m_ServerData.GetString( "Server", "ServerIp", "203.0.113.10");
					s_ServerSetting.m_nServPort = s_ServerSetting.m_ServerData.GetInt( "Server", "ServerPort", 7750);

					s_ServerSetting.m_strUploadIp = s_ServerSetting.m_ServerData.GetString( "Upload", "UploadIp", "upload.example");
					s_ServerSetting.m_nUploadPort = s_ServerSetting.m_ServerData.GetInt( "Upload", "UploadPort", 8887);

					s_ServerSetting.m_strDownloadIp = s_ServerSetting.m_ServerData.GetString( "Download", "DownloadIp", "download.example");
					s_ServerSetting.m_nDownloadPort = s_ServerSetting.m_ServerData.GetInt( "Download", "DownloadPort", 8887);

					// The default is empty, unlike the other addresses, which have fixed defaults.
					s_ServerSetting.m_strWWWDownLoadUrl = s_ServerSetting.m_ServerData.GetString("WWWDownload", "url", string.Empty);

					s_ServerSetting.m_strPhotoWallDownloadIP = s_ServerSetting.m_ServerData.GetString("PhotoWallDownload", "IP", "172.16.6.21");
					s_ServerSetting.m_nPhotoWallDownloadPort = s_ServerSetting.m_ServerData.GetInt( "PhotoWallDownload", "Port", 8080);

					s_ServerSetting.m_strPhotoWallUploadIP = s_ServerSetting.m_ServerData.GetString("PhotoWallUpload", "IP", "172.16.6.21");
					s_ServerSetting.m_nPhotoWallUploadPort = s_ServerSetting.m_ServerData.GetInt( "PhotoWallUpload", "Port", 8080);
				}
				return s_ServerSetting; 
			}
		}

		/// <summary>
		/// Only sets the directory; loading waits for the first property access, and a later call
		/// does not reload.
		/// </summary>
		public static void InitServerSetting( string assetDir )
		{
			s_AssetDir = assetDir;
		}

		#region 字段
		/*---服务器登陆IP-----*/
		private string m_strServIP = string.Empty;

		/*---服务器登陆端口-----*/
		private int m_nServPort;

		/*---服务器跳转IP-----*/
		private string m_strUploadIp = string.Empty;

		/*---服务器跳转端口-----*/
		private int m_nUploadPort;

		/*---服务器下载IP-----*/
		private string m_strDownloadIp = string.Empty;

		/*---服务器下载端口-----*/
		private int m_nDownloadPort;

		/*---连接WWW的地址-----*/
		private string m_strWWWDownLoadUrl = string.Empty;

		/*---服务器PhotoWallDownload下载IP-----*/
		private string m_strPhotoWallDownloadIP = string.Empty;

		/*---服务器PhotoWallDownload下载端口-----*/
		private int m_nPhotoWallDownloadPort;

		/*---服务器PhotoWallUpload上传IP-----*/
		private string m_strPhotoWallUploadIP = string.Empty;

		/*---服务器PhotoWallUpload上传端口-----*/
		private int m_nPhotoWallUploadPort;
		#endregion

	}
}
