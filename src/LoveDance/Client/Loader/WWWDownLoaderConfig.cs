using System.Collections.Generic;
using System.IO;
using System.Text;
using LoveDance.Client.Common;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// The resource versions of the client copy and of the server, per config file. A config is a
    /// text of lines "name&lt;TAB&gt;version"; the config-version file lists the version of each
    /// config file the same way. A config needs an update when the server lists another version
    /// of it than the client.
    /// </summary>
    public static class WWWDownLoaderConfig
    {
        private static Dictionary<string, Dictionary<string, string>> s_ClientConfigs = new Dictionary<string, Dictionary<string, string>>();
        private static Dictionary<string, Dictionary<string, string>> s_ServerConfigs = new Dictionary<string, Dictionary<string, string>>();

        public static bool HasParseClientConfig = false;
        public static bool HasParseServerConfig = false;

        public static void ParseClientResourcesConfig(string strDir, string strConfigName)
        {
            s_ClientConfigs[strConfigName] = ParseConfig(File.ReadAllText(strDir + strConfigName, Encoding.UTF8));
        }

        public static void ParseServerResourcesConfig(string strConfigName, string strData)
        {
            s_ServerConfigs[strConfigName] = ParseConfig(strData);
        }

        /// <summary>
        /// True when the server's config-version list gives this config another version than the
        /// client's list does.
        /// </summary>
        public static bool CheckResNeedUpdate(string strConfigName)
        {
            string serverVer = GetVersion(s_ServerConfigs, CommonDef.SD_ASSETBUNDLE_CONFIGS_VERSION, strConfigName);
            if (serverVer == null)
            {
                return false;
            }
            return serverVer != GetVersion(s_ClientConfigs, CommonDef.SD_ASSETBUNDLE_CONFIGS_VERSION, strConfigName);
        }

        public static void CheckResVersion()
        {
            // The resources whose versions differ have no reader in the first commit.
        }

        private static string GetVersion(Dictionary<string, Dictionary<string, string>> configs, string strConfigName, string strResName)
        {
            Dictionary<string, string> config = null;
            string ver = null;
            if (configs.TryGetValue(strConfigName, out config))
            {
                config.TryGetValue(strResName, out ver);
            }
            return ver;
        }

        private static Dictionary<string, string> ParseConfig(string strData)
        {
            Dictionary<string, string> config = new Dictionary<string, string>();
            foreach (string line in strData.Split('\n'))
            {
                string[] parts = line.Trim().Split('\t');
                if (parts.Length >= 2)
                {
                    config[parts[0]] = parts[1];
                }
            }
            return config;
        }
    }
}
