// Stand-in for NGUI 3.x (the UI library), its NGUITools helpers as the game calls them: AddChild,
// MakePixelPerfect, Destroy. AddToChild is not NGUI's: it is this project's own addition to
// NGUITools, kept in this file.
using UnityEngine;

public static class NGUITools
{
	/// <summary>
	/// Instantiates prefab under parent: the copy keeps the prefab's local position, rotation and
	/// scale, takes the parent's layer, and is returned.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		return AddToChild(parent, go);
	}

	/// <summary>
	/// The project's own addition (not NGUI's): moves an existing object under parent, keeping its
	/// local position, rotation and scale and taking the parent's layer, as AddChild does, and
	/// returns it.
	/// </summary>
	public static GameObject AddToChild(GameObject parent, GameObject instance)
	{
		if (instance != null && parent != null)
		{
			Transform t = instance.transform;
			Vector3 position = t.localPosition;
			Quaternion rotation = t.localRotation;
			Vector3 scale = t.localScale;
			t.parent = parent.transform;
			t.localPosition = position;
			t.localRotation = rotation;
			t.localScale = scale;
			instance.layer = parent.layer;
		}
		return instance;
	}

	/// <summary>
	/// Rounds the local positions of t and everything under it to whole units (pixels under a UI
	/// root). Widgets keep their sizes: there are no texture sizes to snap them to.
	/// </summary>
	public static void MakePixelPerfect(Transform t)
	{
		Vector3 p = t.localPosition;
		t.localPosition = new Vector3((float)System.Math.Round(p.x), (float)System.Math.Round(p.y), (float)System.Math.Round(p.z));
		for (int i = 0; i < t.childCount; i++)
		{
			MakePixelPerfect(t.GetChild(i));
		}
	}

	/// <summary>Destroys obj through Object.Destroy; a GameObject is taken off its parent at once.</summary>
	public static void Destroy(Object obj)
	{
		if (obj == null)
		{
			return;
		}
		GameObject go = obj as GameObject;
		if (go != null)
		{
			go.transform.parent = null;
		}
		Object.Destroy(obj);
	}
}
