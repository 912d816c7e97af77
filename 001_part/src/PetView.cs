using System;
using UnityEngine;

/// <summary>
/// Pet panel of the main screen (Prefab/Main/PetSystem/Pet). MainStartGameControl sets the two
/// callbacks when it opens the panel; closing the panel shows the pet now in play on the main
/// screen and clears the current-panel marker.
/// </summary>
public class PetView : MonoBehaviour
{
    public Action petResetState;
    public Action setMainInterfacePet;

    public void DestorySelf()
    {
        if (setMainInterfacePet != null)
        {
            setMainInterfacePet();
        }
        if (petResetState != null)
        {
            petResetState();
        }
        Destroy(gameObject);
    }
}
