using System;
using UnityEngine;

/// <summary>
/// Lottery panel of the main screen (Prefab/Main/LotterySystem/Lottery). Closing it clears the
/// current-panel marker of MainStartGameControl through lotteryResetState.
/// </summary>
public class LotteryView : MonoBehaviour
{
    public Action lotteryResetState;

    public void DestorySelf()
    {
        if (lotteryResetState != null)
        {
            lotteryResetState();
        }
        Destroy(gameObject);
    }
}
