/*
 * At startup, decides whether the resource bundle and the code bundle on the device are current.
 * When they are not, it fetches newer copies from the server into the persistent folder, then
 * loads both. Awake fixes the paths, Start reads the local version file and then the server one.
 * Comparing their numbers starts two independent chains: resources (configs zip, then bundle) and
 * code (a bundle holding an assembly). Every step is a coroutine through DownLoad, and each chain
 * calls itself again after downloading, so the second pass loads the fresh file from disk.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

public class ResourcesUpdate : MonoBehaviour
{
    /// <summary>
    /// Set in Awake by whichever instance woke last, so GetInstance returns null before any
    /// instance has woken.
    /// </summary>
    private static ResourcesUpdate instance;

    /// <summary>
    /// 直接录写所有参数
    /// </summary>
    public static readonly string LOCAL_VERSION_FILE = "/LocalVersion.txt";
    public static   string LOCAL_RES_URL = string.Empty;
    /// <summary>
    /// Replaced in InitURLPath before any download reads it.
    /// </summary>
    public static string SERVER_RES_URL = "http://192.168.1.248:80/ymres/android/";
    public static string SERVER_VERSION_FILE = "/ServerVersion.txt";
    public static string SERVER_ALl_PREFAB = "/ServerResources/ALL.assetbundle";
    public static string SERVER_CODE_DLL = "/CoinRunner_dll.assetbundle";
    public static string SERVER_XMLCONFIG = "/xmlConfig.zip";

    public static readonly string LOCAL_PERSISTENT_VERSION_FILE = "/LOCAL_Version.txt";
    public static readonly string LOCAL_CODE_PERSISTENT_DLL = "/CoinRunner_dll.assetbundle";
    public static readonly string LOCAL_ALl_PERSISTENT_PREFAB = "/LOCAL_ALL.assetbundle";
    public static string LOCAL_RES_PERSISTENT_PATH = string.Empty;
    public static string LOCAL_CODE_PERSISTENT_PATH = string.Empty;

    private string codeDllName = "CoinRunner_dll";
    private List<string> LocalResVersion;
    private List<string> ServerResVersion;
    public DownloadFinishResources finishResources;
    public DownloadFinishResources finishCode;
    public AssetBundle bundle;
    /// <summary>
    /// isNeedUpdateRes and isNeedUpdateCode mark a pending download for each chain. Together they
    /// also decide which chain writes the version file (see UpdateLocalVersionFile).
    /// </summary>
    private bool isNeedUpdateRes;
    private bool isNeedUpdateCode;
    private int localCodeVersion;
    private int serverCodeVersion;

    private int localPlatformType;
    public bool isLoadingResources;
    public bool isLoadingCode;
    public bool isServer;
    public GameObject child;
    public GameObject root;
    private int localResVersion;
    private int serverResVersion;
    private int serverPlatformType;
    private string platformPath = string.Empty;

    public delegate void HandleFinishDownload(WWW www);

    public delegate void DownloadFinishResources();

    public static ResourcesUpdate GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
        // Forced to true before InitURLPath runs, so the remote branch there is the one taken.
        isServer = true;
        CheckNetWorkType();
        InitURLPath();
    }

    void OpenGameObject()
    {
        child.SetActive(true);
        root.SetActive(true);
    }

    void CheckNetWorkType()
    {
        // Only -1 has an effect: a tip is shown, and startup continues regardless.
        switch (CheckNetWork())
        {
            case 1:
                break;
            case 2:
                break;
            case -1:
                CommonMesgTips.GetInstance().ShowTipsMsg("网络未连接，请检查网络!", 2);
                break;
            default:
                break;
        }
    }

    //三种情况 -1 == 木有网 ,1 == 手机网络 ,2 == WiFi
    public int CheckNetWork()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            return 1;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return 2;
        }
        else
        {
            return -1;
        }
    }

    void InitURLPath()
    {
        // Resources and code share one persistent folder. The platform file is read from the
        // bundled streaming assets.
        LOCAL_RES_PERSISTENT_PATH = GameUtils.GetDocumentsPath();
        LOCAL_CODE_PERSISTENT_PATH = GameUtils.GetDocumentsPath();
        LOCAL_RES_URL = GameUtils.GetStreamingAssetsPath();
        platformPath = GameUtils.GetStreamingAssetsPath() + "/PlatformConfig.txt";

        if (isServer)
        {
            GLogger.LogError(">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>从服务器下载...");
            SERVER_RES_URL = "http://res.example/ymres/android/";
            SERVER_VERSION_FILE = "/ServerVersion.txt";
            SERVER_ALl_PREFAB = "/ALL.assetbundle";
            SERVER_CODE_DLL = "/CoinRunner_dll.assetbundle";
            SERVER_XMLCONFIG = "/xmlConfig.zip";
        }
        else
        {
            SERVER_RES_URL = GameUtils.GetStreamingAssetsPath();
            SERVER_VERSION_FILE = "/ServerVersion.txt";
            SERVER_ALl_PREFAB = "/ServerResources/ALL.assetbundle";
            SERVER_CODE_DLL = "/CoinRunner_dll.assetbundle";
            SERVER_XMLCONFIG = "/xmlConfig.zip";
        }
    }

    void Start()
    {
        LocalResVersion = new List<string>();
        ServerResVersion = new List<string>();
        // A bundle assigned before Start counts as already loaded, so the whole version check is
        // skipped.
        if (bundle != null) return;
        LoadLocalVersion();
    }

    //获取本地application文件下的Version规则如下
    //第一行：平台类型
    //第二行：资源版本号
    //第三行：代码版本号
    public void LoadLocalVersion()
    {
        // The platform file and the version chain run as separate coroutines. The platform type is
        // set whenever its own download ends, with no fixed order relative to the comparisons
        // below.
        StartCoroutine(DownLoad(platformPath, platformContent => ParsePlatformType(platformContent.text)));


        StartCoroutine(DownLoad(GetLocalVersionFile(), localVersion =>
        {

            ParseLocalVersionFile(localVersion.text);
            // The server file is requested only after the local one is parsed. This matters
            // because ParseServerVersionFile reloads the shared ParseVersion instance with server
            // content, so the local numbers must be read out first.
            StartCoroutine(DownLoad(SERVER_RES_URL + SERVER_VERSION_FILE,
                    serverVersion =>
                    {
                        ParseServerVersionFile(serverVersion.text);
                        // CompareResVersion runs before CampareCodeVersion, but each one only
                        // starts downloads. Their callbacks therefore finish later, by which time
                        // both update flags are already set.
                        CamparePlatformType();
                        CompareResVersion();
                        CampareCodeVersion();
                    }));
        }));
    }


    private void ParsePlatformType(string _content)
    {
        // int.Parse accepts surrounding whitespace such as a trailing newline, but throws on any
        // other text, which ends this callback.
        int _platform = int.Parse(_content);
        PlatformUserInfos.GetInstance().currentPlatformType = _platform;
    }

    private string GetLocalVersionFile()
    {
        string url = null;
        if (File.Exists(LOCAL_RES_PERSISTENT_PATH.Replace("file://", string.Empty) + LOCAL_PERSISTENT_VERSION_FILE))
        {
            url = LOCAL_RES_PERSISTENT_PATH + LOCAL_PERSISTENT_VERSION_FILE;
        }
        else
        {
            url = LOCAL_RES_URL + LOCAL_VERSION_FILE;
        }
        return url;
    }

    /** 如果没有本地version文件，需要保存一份文件到手机上*/
    private void SaveVersionToPersistentDataPath(string localVersion)
    {
        // Overwrites the persistent version file with the given text as UTF-8, creating its folder
        // first when the file is new.
        string path = LOCAL_RES_PERSISTENT_PATH.Replace("file://", string.Empty) + LOCAL_PERSISTENT_VERSION_FILE;
        FileStream stream;
        if (File.Exists(path))
        {
            stream = new FileStream(path, FileMode.Truncate);
        }
        else
        {
            CreateDic(path);
            stream = File.Create(path);
        }
        var data = Encoding.UTF8.GetBytes(localVersion);
        stream.Write(data, 0, data.Length);
        stream.Flush();
        stream.Close();
    }

    IEnumerator DownLoad(string url, HandleFinishDownload finishFun)
    {
        var www = new WWW(url);
        yield return www;
        // On error the callback is never invoked, so the chain it would have continued stops here
        // until the next launch.
        if (!string.IsNullOrEmpty(www.error))
        {
            GLogger.LogError("下载失败: " + url + " " + www.error);
        }
        else if (www.isDone && (finishFun != null))
        {
            finishFun(www);
        }
        // The WWW is disposed right after the callback returns. Callbacks must take bytes, text or
        // assetBundle before returning and must not keep the object.
        www.Dispose();
    }

    void ParseLocalVersionFile(string content)
    {
        if ((content == null) || (content.Length == 0)) return;
        // Splitting on '\n' keeps a trailing empty entry when the text ends with a newline.
        var lines = content.Split('\n');
        foreach (string s in lines)
        {
            LocalResVersion.Add(s);
        }
        ParseVersion.GetInstance().LoadVersion(content);
        localResVersion = ParseVersion.GetInstance().GetResVersionNum();
        localCodeVersion = ParseVersion.GetInstance().GetCodeVersionNum();
        localPlatformType = ParseVersion.GetInstance().GetPlatformType();
    }

    void ParseServerVersionFile(string content)
    {
        if ((content == null) || (content.Length == 0)) return;
        var lines = content.Split('\n');
        foreach (string s in lines)
        {
            ServerResVersion.Add(s);
        }
        ParseVersion.GetInstance().LoadVersion(content);
        serverResVersion = ParseVersion.GetInstance().GetResVersionNum();
        serverCodeVersion = ParseVersion.GetInstance().GetCodeVersionNum();
        serverPlatformType = ParseVersion.GetInstance().GetPlatformType();

        // The platform number from the server file is also copied to PlatformUserInfos. A value of
        // exactly 10086 turns isTest on, and any other value turns it off.
        PlatformUserInfos.GetInstance().validateChinaMobile = ParseVersion.GetInstance().GetPlatformType();

        if (PlatformUserInfos.GetInstance().validateChinaMobile == 10086)
        {
            PlatformUserInfos.GetInstance().isTest = true;
        }
        else
        {
            PlatformUserInfos.GetInstance().isTest = false;
        }
        GLogger.LogError("PlatformUserInfos.GetInstance().validateChinaMobile== " + PlatformUserInfos.GetInstance().validateChinaMobile);
        GLogger.LogError("PlatformUserInfos.GetInstance().isTest== " + PlatformUserInfos.GetInstance().isTest);
    }

    void CompareResVersion()
    {
        // Both branches call DownLoadRes. Only the flag differs, and it decides whether
        // DownLoadRes fetches the bundle or just loads it.
        if (localResVersion != serverResVersion)
        {
            GLogger.LogWarning(">>>>>>>>>>>>>>资源版本不相等！！！");
            isNeedUpdateRes = true;
            DownLoadRes();
        }
        else
        {
            isNeedUpdateRes = false;
            GLogger.LogWarning(">>>>>>>资源版本相等！！！");
            DownLoadRes();
        }
    }

    void CampareCodeVersion()
    {
        if (localCodeVersion != serverCodeVersion)
        {
            GLogger.LogWarning(">>>>>>>>>>>>>>代码版本不相等！！！ localCodeVersion: " + localCodeVersion + " serverCodeVersion: " + serverCodeVersion);
            isNeedUpdateCode = true;
            DownLoadCode();
        }
        else
        {
            GLogger.LogWarning(">>>>>>>>代码版本相等！！！");
            isNeedUpdateCode = false;
            DownLoadCode();
        }
    }

    void CamparePlatformType()
    {
        GLogger.LogError(">>>> 当前SDK ID >>>>>>：" + PlatformUserInfos.GetInstance().currentPlatformType);
    }

    void DownLoadRes()
    {
        // The chain loops through here. After a download the flag is cleared and this method runs
        // again, reaching LoadAndShowAssetBundle to load the file just written.
        if (!isNeedUpdateRes)
        {
            LoadAndShowAssetBundle();
        }
        else
        {
            // The bundle is fetched once the configs are unpacked, so a failed config download
            // leaves the version file unwritten and the next start tries again.
            LoadXML(() => StartCoroutine(DownLoad(SERVER_RES_URL + SERVER_ALl_PREFAB,
                w =>
                {
                    ReplaceLocalRes(LOCAL_ALl_PERSISTENT_PREFAB, w.bytes);
                    // Only the chain that finishes last writes the version file. Example: both
                    // versions differ and the code download ends first. isNeedUpdateRes is still
                    // true then, so the code callback skips the write; the resource callback later
                    // sees isNeedUpdateCode false and writes. The write succeeds here because
                    // isNeedUpdateRes is cleared only on the next line.
                    if (!isNeedUpdateCode) UpdateLocalVersionFile();
                    isNeedUpdateRes = false;
                    this.DownLoadRes();
                })));
        }
    }

    void LoadXML(DownloadFinishResources next)
    {
        string downPath = null;

        if (isServer)
        {
            downPath = SERVER_RES_URL + SERVER_XMLCONFIG;
        }
        else
        {
            // In local mode the zip comes from GameUtils.GetAssetPath rather than from
            // SERVER_RES_URL.
            downPath = GameUtils.GetAssetPath() + "/xmlConfig.zip";
        }

        StartCoroutine(DownLoad(
            downPath
            , w => { DecompressXMLConfig(w); next(); }));
    }

    void DecompressXMLConfig(WWW www)
    {
        string srcPath = GameUtils.GetDocumentsPath().Replace("file://", string.Empty) + "/xmlConfig.zip";
        GLogger.LogError(">>>>>>>>>>>>>>>>>加载XML资源>>>>>>>>>>>>>>>>");
        FileStream stream;
        if (File.Exists(srcPath))
        {
            stream = new FileStream(srcPath, FileMode.Truncate);
        }
        else
        {
            CreateDic(srcPath);
            stream = File.Create(srcPath);
        }
        var data = www.bytes;
        stream.Write(data, 0, data.Length);
        stream.Flush();
        stream.Close();

        string targetPath = GameUtils.GetDocumentsPath().Replace("file://", string.Empty) + "/Config/";
        if (Directory.Exists(targetPath))
        {
            // The old Config folder is removed recursively first, so no file from a previous
            // archive survives the unpack.
            Directory.Delete(targetPath, true);
        }
        DecompressTool.DecompressFiles7Zip(srcPath, targetPath);
    }

    void LoadAndShowAssetBundle()
    {
        isLoadingResources = true;
        GLogger.LogWarning("正在加载资源...");
        string persistentPath = null;
        var fullPath = LOCAL_RES_PERSISTENT_PATH.Replace("file://", string.Empty) + LOCAL_ALl_PERSISTENT_PREFAB;
        // A missing bundle on disk switches to the download path even when the versions are equal.
        // This makes a first run fetch the bundle once.
        if (File.Exists(fullPath))
        {
            persistentPath = string.Format("{0}{1}", LOCAL_RES_PERSISTENT_PATH, LOCAL_ALl_PERSISTENT_PREFAB);
        }
        else
        {
            GLogger.LogWarning("************************本地加载资源不存在************************");
            isNeedUpdateRes = true;
            DownLoadRes();
            return;
        }
        
        StartCoroutine(DownLoad(persistentPath, DownLoadFinishRes));
    }

    void DownLoadFinishRes(WWW www)
    {
        // The bundle is stored on the component before finishResources fires, so listeners can
        // read it.
        bundle = www.assetBundle;
        isLoadingResources = false;
        if (finishResources != null)
        {
            finishResources();
        }
    }

    void DownLoadCode()
    {
        if (!isNeedUpdateCode)
        {
            LoadCodeAssembly();
        }
        else
        {
            StartCoroutine(DownLoad(SERVER_RES_URL + SERVER_CODE_DLL,
                w =>
                {
                    // ReplaceLocalRes always prefixes LOCAL_RES_PERSISTENT_PATH. LoadCodeAssembly
                    // still finds the file there because both paths come from GetDocumentsPath.
                    ReplaceLocalRes(LOCAL_CODE_PERSISTENT_DLL, w.bytes);
                    // Mirrors the rule in DownLoadRes: this callback writes the version file only
                    // if the resource chain has already finished.
                    if (!isNeedUpdateRes) UpdateLocalVersionFile();
                    isNeedUpdateCode = false;
                    DownLoadCode();
                }));
        }
    }

    void LoadCodeAssembly()
    {
        isLoadingCode = true;
        GLogger.LogWarning("正在加载代码...");
        var fullPath = LOCAL_CODE_PERSISTENT_PATH.Replace("file://", string.Empty) + LOCAL_CODE_PERSISTENT_DLL;
        string persistentPath = null;
        if (File.Exists(fullPath))
        {
            persistentPath = string.Format("{0}{1}", LOCAL_CODE_PERSISTENT_PATH, LOCAL_CODE_PERSISTENT_DLL);
        }
        else
        {
            GLogger.LogWarning("************************本地加载Code不存在************************");
            isNeedUpdateCode = true;
            DownLoadCode();
            return;
        }

        

        StartCoroutine(DownLoad(persistentPath, DownloadFinishCode));
    }

    void DownloadFinishCode(WWW www)
    {
        AssetBundle ab = www.assetBundle;
        // Expects a TextAsset named like codeDllName inside the bundle, whose bytes are the
        // assembly image.
        var asset = ab.Load(codeDllName, typeof(TextAsset)) as TextAsset;
        // The loaded code's name resolves to the copy already running, so static state is shared.
        LocalResourceManager.assembly = Assembly.Load(Assembly.Load(asset.bytes).GetName());
        isLoadingCode = false;
        // The assembly is set before LoadCodeDll runs. child and root are switched on only after
        // that, and then finishCode fires.
        LocalResourceManager.GetInstance().LoadCodeDll();
        OpenGameObject();
        if (finishCode != null)
        {
            finishCode();
        }
    }

    void UpdateLocalVersionFile()
    {
        // Skips writing when neither chain had an update pending. The text is ServerResVersion
        // with '\n' after every entry. Example: server text of three lines ending in a newline
        // splits into four entries, the last one empty, so the file is written back ending in two
        // newlines.
        if (isNeedUpdateRes || isNeedUpdateCode)
        {
            var vs = new StringBuilder();
            foreach (string s in ServerResVersion)
            {
                vs.Append(s).Append("\n");
            }

            UpdatePersistentVersionFile(vs);
        }
    }

    void UpdatePersistentVersionFile(StringBuilder versions)
    {
        string filePath = string.Format("{0}{1}", LOCAL_RES_PERSISTENT_PATH.Replace("file://", string.Empty), LOCAL_PERSISTENT_VERSION_FILE);
        UpdateVersionFile(filePath, versions);
    }

    void UpdateVersionFile(string filePath, StringBuilder versions)
    {
        GLogger.LogWarning("====================更新LocalVersion! " + filePath);
        FileStream stream;
        if (File.Exists(filePath))
        {
            stream = new FileStream(filePath, FileMode.Truncate);
        }
        else
        {
            CreateDic(filePath);
            stream = File.Create(filePath);
        }
        var data = Encoding.UTF8.GetBytes(versions.ToString());
        stream.Write(data, 0, data.Length);
        stream.Flush();
        stream.Close();
    }

    void ReplaceLocalRes(string fileName, byte[] data)
    {
        FileStream stream;
        string fullPath = LOCAL_RES_PERSISTENT_PATH.Replace("file://", string.Empty) + fileName;
        // An existing file is truncated and reused; a new file gets its folder created first.
        if (File.Exists(fullPath))
        {
            stream = new FileStream(fullPath, FileMode.Truncate);
        }
        else
        {
            CreateDic(fullPath);
            stream = File.Create(fullPath);
        }
        stream.Write(data, 0, data.Length);
        stream.Flush();
        stream.Close();
    }

    void CreateDic(string filePath)
    {
        // Cuts the path after its last '/' and creates that folder when it is missing. For
        // example, for a/b/c.txt it ensures a/b/ exists.
        var index = filePath.LastIndexOf('/');
        var path = filePath.Substring(0, index + 1);
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
    }
}
