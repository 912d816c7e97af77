using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One loading-screen tip.
/// </summary>
public class LoadingTipsEntity
{
    public LoadingTipsEntity()
    {
    }
    public string content { get; set; }
}
