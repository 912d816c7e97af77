// The host's part: what a scene or prefab file would hold where the game's scripts look objects up.
// No scene or prefab files exist here, so widgets are blank objects carrying the NGUI scripts a view
// may ask for, as the engine would create them from the files.
using System;
using System.Reflection;
using UnityEngine;

public static class Blank
{
    /// <summary>A blank widget: one object with every NGUI script a view looks up on a child.</summary>
    public static GameObject Widget(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        go.AddComponent<UISprite>();
        go.AddComponent<UILabel>();
        go.AddComponent<UITexture>();
        go.AddComponent<BoxCollider>();
        go.AddComponent<UIButton>();
        go.AddComponent<UIToggle>();
        go.AddComponent<UISlider>();
        go.AddComponent<UIInput>();
        go.AddComponent<UIGrid>();
        go.AddComponent<UITable>();
        go.AddComponent<UIPanel>();
        go.AddComponent<UIEventListener>();
        go.AddComponent<UISpriteAnimation>().loop = false;
        go.AddComponent<TweenPosition>().enabled = false;
        go.AddComponent<TweenAlpha>().enabled = false;
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>();
        go.AddComponent<Animation>();
        go.AddComponent<AudioSource>();
        return go;
    }

    /// <summary>
    /// A prefab-like object: a GetCommponent holding `children` blank widgets, the scripts named in
    /// classNames (added by class name through LocalResourceManager, as the prefabs do), and the
    /// scripts given as types, with their public widget fields filled.
    /// </summary>
    public static GameObject Holder(string name, string[] classNames, int children, params Type[] scripts)
    {
        var go = Widget(name);
        var holder = go.AddComponent<GetCommponent>();
        holder.className = classNames;
        holder.defaultGameObject = new GameObject[children];
        for (int i = 0; i < children; i++)
        {
            holder.defaultGameObject[i] = Widget(name + "_" + i, go.transform);
        }
        foreach (Type t in scripts)
        {
            Fill(go.AddComponent(t));
        }
        return go;
    }

    /// <summary>A view as its prefab or scene holds it: blank widgets and the view's scripts.</summary>
    public static GameObject View(string name, int children, params Type[] scripts)
    {
        return Holder(name, null, children, scripts);
    }

    /// <summary>Public GameObject and component fields left empty get a blank widget child, as wired in the editor.</summary>
    public static Component Fill(Component script)
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(script) as UnityEngine.Object != null) continue;
            if (f.FieldType == typeof(GameObject))
            {
                f.SetValue(script, Widget(f.Name, script.transform));
            }
            else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract && f.FieldType != typeof(Transform)
                && (f.FieldType.Assembly == typeof(GameObject).Assembly || f.FieldType.Name.StartsWith("UI") || f.FieldType.Name.StartsWith("Tween")))
            {
                GameObject child = Widget(f.Name, script.transform);
                f.SetValue(script, child.GetComponent(f.FieldType) ?? child.AddComponent(f.FieldType));
            }
        }
        return script;
    }
}
