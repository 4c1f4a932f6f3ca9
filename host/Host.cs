/*
 * Drives the game from text. Start registers the scene builders and snapshots the assembly's
 * static fields on its first call, restores them on later calls, and then loads MainMenu. Each UI
 * command finds a live control through Find and acts on it as a player would, raising its events.
 * Command turns one line into such a call and prints lookup and parse errors as "? message"
 * instead of stopping. Start has to run first, since every command reads the loaded scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part for the game: starts it on its first scene and carries out the typed commands
/// (press, toggle, slide, type, pick, key, wait, show, quit). The tests call the same methods.
/// </summary>
public static class Host
{
    public const string FirstScene = "MainMenu";
    /// <summary>
    /// Null until the first Start, which is how Start tells a first run from a restart.
    /// </summary>
    static List<(FieldInfo field, object value)> statics;

    /// <summary>Starts the game on a data folder (null: GAME_DATA_DIR or the default).</summary>
    public static void Start(string dataFolder = null)
    {
        // Only the first call registers scenes and snapshots the statics. Later calls write a
        // fresh copy of each saved value back, so a run never inherits arrays or lists filled by
        // the one before.
        if (statics == null)
        {
            foreach (var scene in SceneBuilders.All)
                Engine.Scenes[scene.Key] = () => { scene.Value(); Build.Fill(); };
            // Open generic types are skipped because their statics cannot be read; const and
            // readonly fields are skipped because they cannot change.
            statics = typeof(GameManager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, Copy(f.GetValue(null)))).ToList();
        }
        else foreach (var (field, value) in statics) field.SetValue(null, Copy(value)); // a new start of the player
        Catalogue.Hand();
        Application.DataFolder = dataFolder;
        Engine.Reset();
        Engine.LoadScene(FirstScene);
        Engine.Step();
    }

    /// <summary>
    /// Arrays are cloned shallowly and generic lists are rebuilt from their items, so the snapshot
    /// and the live value never share them. Any other value, dictionaries included, stays the same
    /// reference.
    /// </summary>
    static object Copy(object value)
    {
        if (value is Array array) return array.Clone();
        if (value is IList && value.GetType().IsGenericType) return Activator.CreateInstance(value.GetType(), value);
        return value;
    }

    static string Path(GameObject g)
    {
        return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
    }

    static T Find<T>(string name) where T : Behaviour
    {
        // Only enabled components on active objects count. A name matches either the object's own
        // name or the tail of its path, so "Chase/RunRateTxt" tells the next-over text from the
        // HUD one. Among several matches, the first one found wins.
        T part = UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.enabled && (c.gameObject.name == name || Path(c.gameObject).EndsWith("/" + name)));
        if (part == null) throw new ArgumentException("no active " + typeof(T).Name.ToLowerInvariant() + " named " + name);
        return part;
    }

    public static void Press(string name)
    {
        Button b = Find<Button>(name);
        if (!b.interactable) throw new ArgumentException(name + " is not interactable");
        b.onClick.Invoke();
    }

    public static void Toggle(string name)
    {
        UnityEngine.UI.Toggle t = Find<UnityEngine.UI.Toggle>(name);
        if (!t.interactable) throw new ArgumentException(name + " is not interactable");
        // A toggle that is on in a group forbidding switch-off stays on, as a click would leave
        // it. Any other toggle flips, and turning a grouped one on lets the group switch its
        // siblings off.
        if (!(t.isOn && t.group != null && !t.group.allowSwitchOff)) t.isOn = !t.isOn;
    }

    /// <summary>
    /// The Slider setter clamps the value to the slider's range and raises onValueChanged when the
    /// value changes.
    /// </summary>
    public static void Slide(string name, float value) { Find<Slider>(name).value = value; }

    public static void Type(string name, string text)
    {
        InputField f = Find<InputField>(name);
        f.text = text;
        // onEndEdit gets f.text, read back after the assignment, because value-changed listeners
        // may have altered it, e.g. a name field dropping spaces.
        f.onEndEdit.Invoke(f.text);
    }

    public static void Pick(string name, int index) { Find<Dropdown>(name).value = index; }

    public static void Key(KeyCode key)
    {
        Engine.PressKey(key);
        Engine.Step();
    }

    public static void Wait(float seconds) { Engine.Run(seconds); }

    /// <summary>The screen: the scene, the active texts with their object names, the active buttons.</summary>
    public static string Show()
    {
        var s = new StringWriter();
        s.WriteLine("== " + Engine.ActiveScene + " ==");
        // Only texts and images are filtered on enabled. The other controls are listed even when
        // their component is disabled, though Find would not reach them.
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.enabled && !string.IsNullOrWhiteSpace(t.text)))
            s.WriteLine("  " + t.gameObject.name + ": " + t.text.Replace("\n", " / "));
        foreach (Image i in UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.enabled && i.sprite != null && !string.IsNullOrEmpty(i.sprite.name)))
            s.WriteLine("  [image " + i.gameObject.name + "] " + i.sprite.name);
        foreach (InputField f in UnityEngine.Object.FindObjectsOfType<InputField>())
            s.WriteLine("  [input " + f.gameObject.name + "] " + f.text);
        foreach (UnityEngine.UI.Toggle t in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Toggle>())
            s.WriteLine("  [toggle " + t.gameObject.name + "] " + (t.isOn ? "on" : "off"));
        foreach (Slider t in UnityEngine.Object.FindObjectsOfType<Slider>())
            s.WriteLine("  [slider " + t.gameObject.name + "] " + t.value.ToString("0.##", CultureInfo.InvariantCulture));
        foreach (Dropdown d in UnityEngine.Object.FindObjectsOfType<Dropdown>())
            s.WriteLine("  [dropdown " + d.gameObject.name + "] " + (d.options.Count > d.value ? d.value + " " + d.options[d.value].text : ""));
        var buttons = UnityEngine.Object.FindObjectsOfType<Button>().Select(b => b.gameObject.name + (b.interactable ? "" : "(off)"));
        s.WriteLine("  buttons: " + string.Join(", ", buttons));
        return s.ToString();
    }

    /// <summary>Carries out one typed command; false when the program should end.</summary>
    public static bool Command(string line, TextWriter output)
    {
        // E.g. "slide BGMSlider 0.5" gives the verb and "BGMSlider 0.5", which splits again into
        // name and value.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        string arg = words.Length > 1 ? words[1].Trim() : "";
        string[] two = arg.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "press": Press(arg); break;
                case "toggle": Toggle(arg); break;
                case "slide": Slide(two[0], float.Parse(two[1], CultureInfo.InvariantCulture)); break;
                case "type": Type(two[0], two.Length > 1 ? two[1] : ""); break;
                case "pick": Pick(two[0], int.Parse(two[1], CultureInfo.InvariantCulture)); break;
                case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); break;
                case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "show": output.Write(Show()); break;
                case "quit": return false;
                default: output.WriteLine("? commands: press NAME, toggle NAME, slide NAME VALUE, type NAME TEXT, pick NAME INDEX, key KEY, wait SECONDS, show, quit"); break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is OverflowException)
        {
            // E.g. "slide BGMSlider" with no value fails on two[1] and is printed here; other
            // exception types still propagate.
            output.WriteLine("? " + e.Message);
        }
        // A quit the game asks for during the command also ends the program.
        return !Engine.QuitRequested;
    }
}
