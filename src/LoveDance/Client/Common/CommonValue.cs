using System.IO;
using UnityEngine;
using LoveDance.Client.Data.Setting;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 全局的设置值和资源目录。带In的是安装包内的目录，不带的是下载更新后保存的目录，Net开头的是服务器上的地址。
    /// </summary>
    public static class CommonValue
    {
        /// <summary>
        /// 客户端包的种类，新手小包里只有部分资源
        /// </summary>
        public static Package_Type s_PackageType = Package_Type.All;

        /// <summary>
        /// 完整资源包的大小（显示用）
        /// </summary>
        public static string PackageSize = string.Empty;

        /// <summary>
        /// 音乐文件的扩展名
        /// </summary>
        public static string AudioExtensionType = ".ogg";

        /// <summary>
        /// 当前的网络类型
        /// </summary>
        public static NetworkType NetWorkType;

        /// <summary>
        /// 游客账号绑定后通知平台
        /// </summary>
        public static Callback SendVisitorBindMessage = null;

        public static Phone_OS PhoneOS
        {
            // Only the iPhone player counts as iOS; every other platform, the editor included,
            // reports Android.
            get { return Application.platform == RuntimePlatform.IPhonePlayer ? Phone_OS.IOS : Phone_OS.Android; }
        }

        public static string ClientVerDir
        {
            get { return PersistentDir("ClientVersion"); }
        }

        public static string InClientVerDir
        {
            get { return StreamingDir("ClientVersion"); }
        }

        public static string ServerVerDir
        {
            get { return PersistentDir("ServerVersion"); }
        }

        public static string InServerVerDir
        {
            get { return StreamingDir("ServerVersion"); }
        }

        public static string NetVerDir
        {
            // The address is built on every read, so a change to ServerSetting.WWWDownLoadUrl
            // shows up at once.
            get { return ServerSetting.WWWDownLoadUrl + "Version/"; }
        }

        public static string StaDataDir
        {
            get { return PersistentDir("StaticData"); }
        }

        public static string StaDataWWWDir
        {
            get { return "file://" + StaDataDir; }
        }

        public static string InStaDataDir
        {
            get { return StreamingDir("StaticData"); }
        }

        public static string InStaDataWWWDir
        {
            get { return "file://" + InStaDataDir; }
        }

        public static string NetStaDataDir
        {
            get { return ServerSetting.WWWDownLoadUrl + "StaticData/"; }
        }

        public static string MaterialDir
        {
            get { return PersistentDir("Material"); }
        }

        public static string InMaterialDir
        {
            get { return StreamingDir("Material"); }
        }

        public static string LogDir
        {
            get { return PersistentDir("Log"); }
        }

        private static string PersistentDir(string name)
        {
            // With a persistent path of /data and the name Log, this yields /data/Log/.
            return Path.Combine(Application.persistentDataPath, name) + "/";
        }

        private static string StreamingDir(string name)
        {
            return Path.Combine(Application.streamingAssetsPath, name) + "/";
        }
    }
}
