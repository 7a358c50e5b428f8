// Small helpers the scene builders use to put objects together in code, as a scene file would
// have them: named objects, UI parts, animators and blank art.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Make
{
    /// <summary>A named object under parent (or a root), with a RectTransform when ui.</summary>
    public static GameObject Obj(string name, GameObject parent = null, bool ui = true, string tag = null, bool active = true)
    {
        var go = new GameObject(name);
        if (ui) go.AddComponent<RectTransform>();
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>A child object carrying one component of type T.</summary>
    public static T Add<T>(GameObject parent, string name, bool active = true) where T : Component
    {
        return Obj(name, parent, true, null, active).AddComponent<T>();
    }

    /// <summary>A Text with its editor text; a caption id adds the UILanguage that sets it by language.</summary>
    public static Text Text(GameObject parent, string name, string text = "", int caption = 0, bool active = true)
    {
        var t = Add<Text>(parent, name, active);
        t.text = text;
        if (caption > 0) t.gameObject.AddComponent<UILanguage>().id = caption;
        return t;
    }

    public static Animator Anim(GameObject parent, string name, bool active = true)
    {
        return Add<Animator>(parent, name, active);
    }

    public static Image Image(GameObject parent, string name, bool active = true)
    {
        return Add<Image>(parent, name, active);
    }

    /// <summary>A Button with an Image, and a caption when given.</summary>
    public static Button Button(GameObject parent, string name, int caption = 0, bool active = true)
    {
        var b = Add<Button>(parent, name, active);
        b.gameObject.AddComponent<Image>();
        if (caption > 0) Text(b.gameObject, "Text", "", caption);
        return b;
    }

    /// <summary>
    /// Gives every public Animator field of c that is still unset a child object of the same name
    /// (first letter upper case) with an Animator.
    /// </summary>
    public static void FillAnimators(Component c, GameObject parent)
    {
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.FieldType == typeof(Animator) && (Animator)f.GetValue(c) == null)
            {
                f.SetValue(c, Anim(parent, char.ToUpperInvariant(f.Name[0]) + f.Name.Substring(1)));
            }
        }
    }

    /// <summary>A blank 1x1 sprite named after its Resources path, registered under it.</summary>
    public static Sprite Sprite(string path)
    {
        var texture = new Texture2D(1, 1) { name = path };
        Sprite s = UnityEngine.Sprite.Create(texture, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        s.name = path;
        EngineHost.RegisterResource(path, s);
        return s;
    }

    /// <summary>A blank sprite not loaded by path (art a scene file would point at).</summary>
    public static Sprite Art(string name)
    {
        var texture = new Texture2D(1, 1) { name = name };
        Sprite s = UnityEngine.Sprite.Create(texture, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
        s.name = name;
        return s;
    }

    public static void At(GameObject go, float x, float y)
    {
        go.transform.localPosition = new Vector3(x, y, 0);
    }
}
