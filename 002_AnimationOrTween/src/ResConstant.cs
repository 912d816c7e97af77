using UnityEngine;

/// <summary>
/// 资源相关的常量数据
/// </summary>
public class ResConstant : MonoBehaviour
{
   
}
