/*
 * Static asset helpers: GameObjects, sprites and plain objects come from Resources, returning null
 * when missing or of another type, while textures come from ResourcesUpdate's bundle.
 */
using UnityEngine;

public class ResManager : MonoBehaviour
{
    public static GameObject Load(string path)
    {
        return Resources.Load(path) as GameObject;
    }

    public static Sprite LoadSprite(string path)
    {
        return Resources.Load<Sprite>(path);
    }

    public static Texture LoadTexture(string path)
    {
        return ResourcesUpdate.GetInstance().bundle.Load(path, typeof(Texture)) as Texture;
    }

    public static UnityEngine.Object LoadObject(string path)
    {
        return Resources.Load(path);
    }

}
