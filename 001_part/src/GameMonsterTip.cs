using UnityEngine;

/// <summary>
/// Sits on the GameTips prefab beside GameTips and fills its label with the tip text.
/// </summary>
public class GameMonsterTip : MonoBehaviour
{
    public void SetContent(string content)
    {
        GetComponent<GameTips>().tipDes.text = content;
    }
}
