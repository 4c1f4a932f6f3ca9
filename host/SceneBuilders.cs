using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>Marks a static method that builds the objects of the named scene.</summary>
[AttributeUsage(AttributeTargets.Method)]
public class SceneAttribute : Attribute
{
    public readonly string Name;
    public SceneAttribute(string name) { Name = name; }
}

/// <summary>The scene builders of host/Scenes, found by their [Scene] attribute.</summary>
public static class SceneBuilders
{
    public static readonly Dictionary<string, Action> All = typeof(SceneBuilders).Assembly.GetTypes()
        .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public))
        .Where(m => m.IsDefined(typeof(SceneAttribute)))
        .ToDictionary(m => m.GetCustomAttribute<SceneAttribute>().Name, m => (Action)m.CreateDelegate(typeof(Action)));
}
