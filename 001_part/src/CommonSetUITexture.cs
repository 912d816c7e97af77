/*
 * At Awake, loads the texture named by GetCommponent's first default string from the
 * ResourcesUpdate bundle and shows it on this object's UITexture.
 */
using UnityEngine;

public class CommonSetUITexture : MonoBehaviour {

	public string TextureName;

	void Awake(){
		GetCommponent gc = gameObject.GetComponent<GetCommponent> ();
		TextureName = gc.defaultStrVal [0];
		// Both GetCommponent and UITexture must be on the same object; the cast yields null if the
		// bundle entry is not a Texture.
		gameObject.GetComponent<UITexture> ().mainTexture = ResourcesUpdate.GetInstance().bundle.Load (TextureName,typeof(Texture)) as Texture;
	}
}
