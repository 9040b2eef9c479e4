/*
 * Runs the configuration download sequence as a singleton that persists across scene loads.
 * StartDownloadConfig steps LoadConfigVersion. That method copies bundled version and config files
 * into the writable client directory when they are missing, parses them, and then requests the
 * server's version file until a request succeeds. DownloadConfigVersionFinish parses that file and
 * starts LoadResVersionAsync, either directly or after a confirmation box if any config needs an
 * update. LoadResVersionAsync queues downloads for outdated configs and reads local copies of the
 * rest, removing each name from m_listDownLoadConfig until the list is empty. InitDownLoadControl
 * has to run first, because StartDownloadConfig relies on mInstance, which Awake sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

using LoveDance.Client.Common;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Loading;

/// <summary>
/// Two flags link LoadConfigVersion with its download callback, and two lists track which config
/// names remain and which downloads are still pending for LoadResVersionAsync.
/// </summary>
public class DownLoadControl : MonoBehaviour 
{
	/// <summary>
	/// 是否成功获取配置版本
	/// </summary>
	private bool m_GetConfigWWWSuc = false;

	/// <summary>
	/// 是否已经获取配置版本
	/// </summary>
	private bool m_GetConfigWWWRes = false;

	/// <summary>
	/// 配置列表
	/// </summary>
	private List<string> m_listDownLoadConfig = new List<string>();

	/// <summary>
	/// 查网返回等待列表
	/// </summary>
	private List<string> m_WaitConfigWWWResList = new List<string>();

	/// <summary>
	/// 配置下载失败列表
	/// </summary>
	private List<string> m_ErrorList = new List<string>();
	
	// 可能是因为Awake首先执行前获取不到DownLoadControl的原因，所以这里自己维持一个实例
	private static DownLoadControl mInstance = null;
	
	public static DownLoadControl downLoadControl
	{
		get
		{
			// This is null before Awake has run and after the object has been destroyed.
			return mInstance;
		}
	}

	private void Awake()
	{
		// The object survives scene loads, so the coroutines running on it and the callbacks it
		// registered stay valid.
		DontDestroyOnLoad(gameObject);
		mInstance = this;
	}
	
	void OnDestroy()
	{
		// Clearing the reference makes StartDownloadConfig log a message rather than use a
		// destroyed component.
		mInstance = null;
	}

    /// <summary>
    /// 初始化资源下载控制
    /// </summary>
    public static void InitDownLoadControl()
    {
        GameObject createObj = new GameObject();

        if (createObj != null)
        {
            createObj.name = "DownLoadControl";

            // AddComponent runs Awake right away, so mInstance is already set when this method
            // returns.
            createObj.AddComponent<DownLoadControl>();
        }
        else
        {
            Debug.LogError("InitDownLoadControl faild. GameObjet can not be null.");
        }
    }

	/// <summary>
	/// 回调网络类型
	/// </summary>
	/// <param name="strType"></param>
	public void CallBack_NetowrkType(string strType)
    {
		// strType carries the numeric value of NetworkType as text; a non-numeric string makes
		// Convert.ToInt32 throw.
		CommonValue.NetWorkType = (NetworkType)System.Convert.ToInt32(strType);

		WWWDownLoader.IgnoreDownLoad = false;

		// The tips box is enabled only when the setting is OnlyWifi and the current network is not
		// Wifi; in every other case it is disabled.
		if (PlayerSetting.AutoDownLoadNetWorkSetting == (byte)AutoDownLoadNetWorkSetting.OnlyWifi)
		{
			if (CommonValue.NetWorkType != NetworkType._Wifi)
            {
				WWWDownLoader.IsShowTipsBox = true;
            }
			else
            {
				WWWDownLoader.IsShowTipsBox = false;
            }
		}
		else
        {
			WWWDownLoader.IsShowTipsBox = false;
        }
    }

    /// <summary>
    /// 开始下载配置
    /// </summary>
    /// <returns></returns>
    public static IEnumerator StartDownloadConfig()
    {
        if (mInstance != null)
        {
            // The inner iterator is stepped by hand and waits one frame per step; whatever it
            // yields is discarded.
            IEnumerator itor = mInstance.LoadConfigVersion();
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
        else
        {
            Debug.Log("DownLoadControl StartDownloadConfig,mInstance can not be null.");
        }
    }

    /// <summary>
    /// 加载资源版本
    /// </summary>
    /// <returns></returns>
    private IEnumerator LoadConfigVersion()
    {
		// When WWW download is switched off, nothing is copied or requested and
		// HasParseClientConfig stays unset.
		if (!SystemSetting.IsWWWDownLoadOpen)
        {
            yield break;
        }

        LoadingMgr.CheckResCheckConfig();

        // The directories must exist before LoadData writes into them with FileMode.Create.
        if (!Directory.Exists(CommonValue.ClientVerDir))
        {
            Directory.CreateDirectory(CommonValue.ClientVerDir);
        }

        if (!Directory.Exists(CommonValue.ServerVerDir))
        {
            Directory.CreateDirectory(CommonValue.ServerVerDir);
        }

        IEnumerator itor = null;
        string strFileInDir = CommonValue.InClientVerDir + CommonDef.SD_ASSETBUNDLE_CONFIGS_VERSION;
        string strFileDir = CommonValue.ClientVerDir + CommonDef.SD_ASSETBUNDLE_CONFIGS_VERSION;                
        // The bundled version file is copied only when ClientVerDir has no copy, so an existing
        // copy is kept.
        if (!File.Exists(strFileDir) && GlobalFunc.ExistInFile(CommonValue.InClientVerDir, CommonDef.SD_ASSETBUNDLE_CONFIGS_VERSION))
        {
            itor = LoadData(strFileInDir, strFileDir);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
        // If the copy failed and no file existed before, parsing is skipped for this file.
        if (File.Exists(strFileDir))
        {
            WWWDownLoaderConfig.ParseClientResourcesConfig(CommonValue.ClientVerDir, CommonDef.SD_ASSETBUNDLE_CONFIGS_VERSION);
        }

        // Each name in SD_ASSETBUNDLE_CONFIGS goes through the same copy-then-parse step.
        for (int i = 0; i < CommonDef.SD_ASSETBUNDLE_CONFIGS.Length; i++)
        {
            string strConfigName = CommonDef.SD_ASSETBUNDLE_CONFIGS[i];
            strFileInDir = CommonValue.InClientVerDir + strConfigName; 
            strFileDir = CommonValue.ClientVerDir + strConfigName;
            if(!File.Exists(strFileDir) && GlobalFunc.ExistInFile(CommonValue.InClientVerDir, strConfigName))
            {
                itor = LoadData(strFileInDir, strFileDir);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
            if (File.Exists(strFileDir))
            {
				WWWDownLoaderConfig.ParseClientResourcesConfig(CommonValue.ClientVerDir, strConfigName);
            }
        }

		// 标记解析客户端版本已经完成
		WWWDownLoaderConfig.HasParseClientConfig = true;
		// Both flags are reset before each request, so a result from an earlier attempt cannot end
		// the wait; the loop repeats until a response has no error.
		do
		{
			m_GetConfigWWWSuc = false;
			m_GetConfigWWWRes = false;
			WWWDownLoader.InsertDownLoadImmediate(CommonDef.SD_ASSETBUNDLE_CONFIGS_VERSION, 
                CommonValue.NetVerDir + CommonDef.SD_ASSETBUNDLE_CONFIGS_VERSION, DownLoadAssetType.ConfigVersion, DownloadConfigVersionFinish);
			// The callback sets m_GetConfigWWWRes on success and on error alike, so this wait
			// always ends once the callback runs.
			while(!m_GetConfigWWWRes)
			{
				yield return null;
			}
		} while (!m_GetConfigWWWSuc);
    }

    /// <summary>
    /// 读取服务器资源版本
    /// </summary>
    private void LoadResVersion()
    {
        // This gives the callback, and the confirmation box, a plain method that starts the
        // coroutine on this instance.
        StartCoroutine(LoadResVersionAsync());
    }

    /// <summary>
    /// 读取服务器资源版本
    /// </summary>
    /// <returns></returns>
    private IEnumerator LoadResVersionAsync()
    {
		LoadingMgr.CheckResDownloadConfig();
		for (int i = 0; i < CommonDef.SD_ASSETBUNDLE_CONFIGS.Length; i++)
		{
			// ParseServerResourcesConfig removes each name from this list once it has been
			// handled.
			m_listDownLoadConfig.Add(CommonDef.SD_ASSETBUNDLE_CONFIGS[i]);
		}

		string strFileInDir = null; 
		string strFileDir = null;
		IEnumerator itor = null;

		// Passes repeat while any name remains. A name whose download failed is not removed, so it
		// is checked and queued again on the next pass.
		do
		{
			for (int i = 0; i < m_listDownLoadConfig.Count; i++)
			{
				string strResVer = m_listDownLoadConfig[i];
				// Outdated configs are downloaded at the head of the queue; all others are read
				// from the local server-version copy.
				if (WWWDownLoaderConfig.CheckResNeedUpdate(strResVer))
				{
					m_WaitConfigWWWResList.Add(strResVer);

					WWWDownLoader.InsertDownLoad(strResVer, CommonValue.NetVerDir + strResVer, DownLoadAssetType.AssetConfig, DownloadConfigFinish, null, DownLoadOrderType.Head);
				}
		        else
                {
			        strFileInDir = CommonValue.InServerVerDir + strResVer; 
				    strFileDir = CommonValue.ServerVerDir + strResVer;
                    // A bundled copy from InServerVerDir is written to ServerVerDir only if no
                    // copy exists there.
                    if(GlobalFunc.ExistInFile(CommonValue.InServerVerDir, strResVer) && !File.Exists(strFileDir))
                    {
                        itor = LoadData(strFileInDir, strFileDir);
                        while (itor.MoveNext())
                        {
                            yield return null;
                        }
                    }
			        if (File.Exists(strFileDir))
			        {
                        using (StreamReader fs = new StreamReader(strFileDir, CommonFunc.GetCharsetEncoding()))
                        {
			        	    string strData = fs.ReadToEnd();
                            ParseServerResourcesConfig(strResVer, strData);
					        fs.Close();
					        fs.Dispose();
                        }
			        }
                    else
                    {
                        Debug.Log("DownLoadControl LoadResVersion, Config is null. " + strFileDir);
                        // Parsing with null still removes the name from the list, so the outer
                        // loop can finish.
                        ParseServerResourcesConfig(strResVer, null);
                    }
                }
			}
			// DownloadConfigFinish removes each queued name when its download ends, whatever the
			// outcome.
			while (m_WaitConfigWWWResList.Count > 0)
            {
				yield return null;
            }
		} while (m_listDownLoadConfig.Count > 0);
    }

    /// <summary>
    /// 配置版本读取结束
    /// </summary>
    /// <param name="assetPack"></param>
    private void DownloadConfigVersionFinish(object assetPack)
    {
		// This flag is set first, even for a null pack or an error, so LoadConfigVersion stops
		// waiting; m_GetConfigWWWSuc alone decides whether it retries.
		m_GetConfigWWWRes = true;
        DownLoadPack pack = assetPack as DownLoadPack;
        if (pack != null)
        {
            if (string.IsNullOrEmpty(pack.WWWError))
            {
				// Success depends only on the absence of a WWW error, so retrying stops even if
				// the text turns out to be empty.
				m_GetConfigWWWSuc = true;
				LoadingMgr.CheckResFinish();
                string strData = pack.AssetText;
                if(!string.IsNullOrEmpty(strData))
                {
                    WWWDownLoaderConfig.ParseServerResourcesConfig(pack.AssetInfo.m_strName, strData);
					// Versions are compared only once the client configs have been parsed;
					// LoadConfigVersion sets that flag before it sends the request.
					if (WWWDownLoaderConfig.HasParseClientConfig)
					{
						WWWDownLoaderConfig.CheckResVersion();
					}
					bool isNeedUpdate = false;
					for (int i = 0; i < CommonDef.SD_ASSETBUNDLE_CONFIGS.Length; i++)
					{
						string strResVer = CommonDef.SD_ASSETBUNDLE_CONFIGS[i];
						if (WWWDownLoaderConfig.CheckResNeedUpdate(strResVer))
						{
							isNeedUpdate = true;
							break;
						}
					}
					// If any config needs an update, LoadResVersion runs from the confirmation
					// box; otherwise it starts immediately.
					if (isNeedUpdate)
					{ 
						GameExitControl.ShowYesBox(GameExitBoxType.NetUpdate, LoadResVersion);
					}
					else
					{ 
						LoadResVersion();
					}
                }
                else
                {
                    Debug.Log("DownLoadControl DownloadConfigVersionFinish, Config is null. " + pack.AssetInfo.m_strName);
                }
            }
            else
            {
                ShowError(pack.WWWError);
            }
            // The callback is unregistered after success and after error.
            WWWDownLoader.RemoveDownLoad(pack.AssetInfo.m_strName, DownloadConfigVersionFinish);
        }
        else
        {
            Debug.LogError("DownloadConfigVersionFinish error, nothing to do.");
        }
    }

    /// <summary>
    /// 显示错误
    /// </summary>
    /// <param name="error"></param>
    private void ShowError(string error)
    {
        // The list is recreated here because ClearError sets it to null.
        if(m_ErrorList == null)
        {
            m_ErrorList = new List<string>();
        }
        // Each distinct error message is logged once until ClearError runs.
        if (!m_ErrorList.Contains(error))
        {
            Debug.LogError(error);
            m_ErrorList.Add(error);
        }
    }
    /// <summary>
    /// 清空错误
    /// </summary>
    private void ClearError()
    {
        if(m_ErrorList != null)
        {
            m_ErrorList = null;
        }
    }

    /// <summary>
    /// 配置下载成功
    /// </summary>
    /// <param name="assetPack"></param>
    private void DownloadConfigFinish(object assetPack)
    {
        DownLoadPack pack = assetPack as DownLoadPack;
        if (pack != null)
        {
			// The name leaves the wait list on every outcome. On error it stays in
			// m_listDownLoadConfig and is fetched again on the next pass.
			m_WaitConfigWWWResList.Remove(pack.AssetInfo.m_strName);
            if (string.IsNullOrEmpty(pack.WWWError))
            {
                string strData = pack.AssetText;
                ParseServerResourcesConfig(pack.AssetInfo.m_strName, strData);
            }
            else
            {
                ShowError(pack.WWWError);
            }
            WWWDownLoader.RemoveDownLoad(pack.AssetInfo.m_strName, DownloadConfigFinish);
        }
        else
        {
            Debug.LogError("DownloadConfigFinish error, nothing to do.");
        }
    }

    /// <summary>
    /// 解析配置
    /// </summary>
    /// <param name="strKey"></param>
    /// <param name="strData"></param>
    private void ParseServerResourcesConfig(string strKey, string strData)
    {
        // A name that is not in the list is only logged, and the data is still parsed.
        if (m_listDownLoadConfig.Contains(strKey))
        {
            m_listDownLoadConfig.Remove(strKey);
        }
        else
        {
            Debug.Log("There is no config");
        }

        if(!string.IsNullOrEmpty(strData))
        {
            WWWDownLoaderConfig.ParseServerResourcesConfig(strKey, strData);
        }
        else
        {
            Debug.Log("DownLoadControl DownloadConfigFinish, Config is null: " + strKey);
        }

        // After the last name is removed, versions are compared, server parsing is marked done,
        // loading advances and error memory is reset.
        if(m_listDownLoadConfig.Count == 0)
        {
			if (WWWDownLoaderConfig.HasParseClientConfig)
			{
				WWWDownLoaderConfig.CheckResVersion();
			}
			WWWDownLoaderConfig.HasParseServerConfig = true;
			LoadingMgr.CheckResFinish();
			ClearError();
		}
    }

    /// <summary>
    /// 加载配置资源
    /// </summary>
    /// <param name="inFile"></param>
    /// <param name="outFile"></param>
    private IEnumerator LoadData(string inFile, string outFile)
    {
        WWW www = null;
        // GetCorrectWWWDir turns the file path into a URL that WWW can load.
        string wwwPath = CommonFunc.GetCorrectWWWDir(null, inFile);
        using (www = new WWW(wwwPath))
        {
            // isDone is polled once per frame.
            while (!www.isDone)
            {
                yield return null;
            }

            // On error no output file is written, so the caller's File.Exists check skips parsing.
            if (www.error != null)
            {
                Debug.LogError(www.error);
                Debug.LogError("VersionConfig Load Error! AssetPath : " + wwwPath);
            }
            else
            { 
                // FileMode.Create replaces any existing file at outFile.
                using (FileStream fs = new FileStream(outFile, FileMode.Create))
                {
                    byte[] bytes = www.bytes;
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
            }
            www.Dispose();
            www = null;
        }
    }
}
