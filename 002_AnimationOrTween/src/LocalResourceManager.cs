/*
 * Singleton kept across scene loads that holds a statically stored assembly and, by class name,
 * attaches types from it to GameObjects; LoadCodeDll only switches on parseBaseXml once that
 * assembly is set.
 */
using UnityEngine;
using System;
using System.Reflection;

/// <summary>
///获取本地资源
/// </summary>
public class LocalResourceManager : MonoBehaviour
{
    public delegate void HandleFinishDownloads(WWW www);

    public static System.Reflection.Assembly assembly; //动态加载remote中的类脚本
    public GameObject Child;
    public GameObject Root;
    public GameObject parseBaseXml;
    private static LocalResourceManager instance;

    public static LocalResourceManager GetInstance()
    {
        return instance;
    }


    void Awake()
    {
        instance = this;
    }

    public void LoadCodeDll()
    {
        if (assembly != null)
        {
            parseBaseXml.SetActive(true);
            return;
        }
    }

    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }


    /// <summary>
    /// 通过反射从assembly中取得类，并作为组件添加到GameObject上（已存在则不添加）
    /// </summary>
    /// <param name="className"></param>
    /// <param name="gb"></param>
    public void AddComponentToResource(string className, GameObject gb)
    {
        // assembly must already be set or this call throws; the name must be the full type name,
        // including any namespace.
        Type t = assembly.GetType(className);
        if (t == null)
        {
            GLogger.LogWarning("null--------------");
        }
        if (gb == null)
        {
            GLogger.LogWarning("null-------物体为空-------");
        }
        // A missing type or object only logs a warning, and an existing component of that type is
        // not added twice.
        if (gb != null && t != null && gb.GetComponent(t) == null)
        {
            gb.AddComponent(t);
        }
			
    }

}
