using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What a scene's Inspector holds: helpers the scene builders use to make objects, UI parts wired to
/// the scripts' handlers, curves and prefabs, and the Inspector fill for references left empty.
/// </summary>
public static class Build
{
    public static GameObject Object(string name, GameObject parent = null, params Type[] components)
    {
        var go = new GameObject(name, new[] { typeof(RectTransform) }.Concat(components).ToArray());
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Object(name, parent, typeof(T)).GetComponent<T>();
    }

    public static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    public static Text Text(string name, GameObject parent = null, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Image Image(string name, GameObject parent = null)
    {
        return Add<Image>(name, parent);
    }

    public static Button Button(string name, GameObject parent, UnityAction onClick)
    {
        Button b = Object(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    public static Toggle Toggle(string name, GameObject parent, UnityAction<bool> onChange, bool isOn = false)
    {
        Toggle t = Object(name, parent, typeof(Image), typeof(Toggle)).GetComponent<Toggle>();
        t.isOn = isOn;
        if (onChange != null) t.onValueChanged.AddListener(onChange);
        return t;
    }

    public static Slider Slider(string name, GameObject parent, UnityAction<float> onChange, float value = 1f)
    {
        Slider s = Add<Slider>(name, parent);
        s.value = value;
        if (onChange != null) s.onValueChanged.AddListener(onChange);
        return s;
    }

    public static InputField Input(string name, GameObject parent, int characterLimit = 0)
    {
        InputField f = Add<InputField>(name, parent);
        f.characterLimit = characterLimit;
        return f;
    }

    public static Dropdown Dropdown(string name, GameObject parent, UnityAction<int> onChange, params string[] options)
    {
        Dropdown d = Add<Dropdown>(name, parent);
        d.AddOptions(options.ToList());
        if (onChange != null) d.onValueChanged.AddListener(onChange);
        return d;
    }

    /// <summary>A curve through (time, value) pairs, as drawn in the Inspector.</summary>
    public static AnimationCurve Curve(params float[] timeValues)
    {
        var keys = new Keyframe[timeValues.Length / 2];
        for (int i = 0; i < keys.Length; i++) keys[i] = new Keyframe(timeValues[2 * i], timeValues[2 * i + 1]);
        for (int i = 0; i < keys.Length; i++)
        {
            Keyframe prev = keys[Math.Max(i - 1, 0)], next = keys[Math.Min(i + 1, keys.Length - 1)];
            float slope = next.time == prev.time ? 0 : (next.value - prev.value) / (next.time - prev.time);
            keys[i].inTangent = keys[i].outTangent = slope;
        }
        return new AnimationCurve(keys);
    }

    /// <summary>A curve rising from 0 to 1 over the given time.</summary>
    public static AnimationCurve Rise(float time = 1f)
    {
        return Curve(0, 0, time, 1);
    }

    /// <summary>Makes an object a prefab: kept out of the scene, only Instantiate uses it.</summary>
    public static GameObject Prefab(GameObject go)
    {
        Engine.MakePrefab(go);
        return go;
    }

    /// <summary>
    /// The Inspector fill: every serialized reference of the scene's scripts that is still empty gets
    /// a blank object of its type, as a scene holds one for each; empty arrays, lists and strings become
    /// empty, as Unity serializes them.
    /// </summary>
    public static void Fill()
    {
        foreach (MonoBehaviour mb in Engine.AllComponents<MonoBehaviour>())
        {
            if (mb.GetType().Namespace != null) continue;
            for (Type type = mb.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    object value = f.GetValue(mb);
                    if (value == null || value is UnityEngine.Object o && !o) f.SetValue(mb, Blank(f.FieldType, f.Name));
                    else if (value is Array a && typeof(UnityEngine.Object).IsAssignableFrom(a.GetType().GetElementType()))
                        for (int i = 0; i < a.Length; i++)
                            if (a.GetValue(i) == null) a.SetValue(Blank(a.GetType().GetElementType(), f.Name + i), i);
                }
        }
    }

    static object Blank(Type type, string name)
    {
        if (type == typeof(string)) return "";
        if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
        if (type == typeof(AnimationCurve)) return new AnimationCurve();
        if (type == typeof(GameObject)) return Object(name);
        if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            return type == typeof(Transform) || type == typeof(RectTransform) ? Object(name).transform : Object(name, null, type).GetComponent(type);
        if (type == typeof(Texture2D)) return new Texture2D(1, 1) { name = name };
        if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            return type == typeof(Material) ? new Material((Shader)null) { name = name } : (UnityEngine.Object)Activator.CreateInstance(type);
        if (type.IsGenericType && typeof(IList).IsAssignableFrom(type)) return Activator.CreateInstance(type);
        return null;
    }
}
