/*
 * When it wakes, registers its GameObject with LocalResourceManager under each listed class name.
 * It also holds default values filled in the inspector, including a typed lookup into the
 * GameObject array.
 */
using System;
using UnityEngine;

/// <summary>
/// 用于添加已经存在gameobject到代码自动化管理器中，主要从编辑器添加一些可能引起空指针的gameobject
/// </summary>
public class GetCommponent : MonoBehaviour
{
    public string[] className;
    public int[] defaultIntVale;
    public float[] defaultFloatVale;
    public string[] defaultStrVal;
    public bool[] defaultBool;
    public GameObject[] defaultGameObject;

    void Awake()
    {
        // An unset or empty name list skips registration entirely.
        if (className == null || className.Length <= 0) return;
        for (int i = 0; i < className.Length; i++)
        {
            LocalResourceManager.GetInstance().AddComponentToResource(className[i], gameObject);
        }
    }

    /// <summary>
    /// 具体获取类型与其他参数相同
    /// </summary>
    public T GetDefaultGB<T>(int index)
    {
        if (defaultGameObject == null || defaultGameObject.Length <= 0)
        {
            GLogger.Log("get gameobject fail: the defaultGameObject is null");
            return default(T);
        }
        if (index < 0 || index >= defaultGameObject.Length)
        {
            GLogger.Log("get gameobject fail: IndexOutOfRangeException index error " + " " + index);
            return default(T);
        }

        if (defaultGameObject[index] == null)
        {
            GLogger.Log("get gameobject fail: the index gameobject is null " + " " + index);
            return default(T);
        }

        // The type is matched by its simple name. A T named GameObject returns the object itself,
        // and any other T is fetched with GetComponent. Convert.ChangeType then hands the object
        // back unchanged when its runtime type is exactly T.
        Type desType = typeof(T);
        if (desType.Name == "GameObject")
        {
            return (T)Convert.ChangeType(defaultGameObject[index], desType);
        }
        return (T)Convert.ChangeType(defaultGameObject[index].GetComponent(desType), desType);
    }
}
