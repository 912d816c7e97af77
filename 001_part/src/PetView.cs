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

    /// <summary>
    /// The player's choice in the panel: that pet becomes the one in play. MainStartGameControl
    /// sends it to the server when it closes the panel.
    /// </summary>
    public void SelectPet(int petId)
    {
        UserInfos.GetInstance().PlayPetNowId = petId;
    }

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
