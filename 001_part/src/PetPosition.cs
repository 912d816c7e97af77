/*
 * Spawns the current pet. Start builds a Resources path from the player's pet id, instantiates it
 * here and starts its follow coroutine aimed at this object's parent.
 */
using UnityEngine;

public class PetPosition : MonoBehaviour {

    private string PET_PREFAB = "Prefab/Pets/";

    // Use this for initialization
    void Start () {

        string PetName = string.Format("{0}{1}", PET_PREFAB, UserInfos.GetInstance().PlayPetNowId);

        GameObject prefab = (GameObject)Instantiate(Resources.Load(PetName), transform.position, Quaternion.identity);

        Pet pet = prefab.GetComponent<Pet>();
        // The coroutine runs on the pet itself, so it ends when the pet is destroyed, not when
        // this object is.
        pet.StartCoroutine(pet.MoveToTarget(this.transform.parent));
    }
}
