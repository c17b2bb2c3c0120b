// The host's part of Unity: the objects that live through the game, and the commands open, click,
// set, pref, wait and show. Tests use the same Start, Open and Click.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CharacterInfoEditor;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Start()
    {
        // UFEBridgeScript's Awake finds this camera by its tag and keeps this position and
        // rotation as the pose that setCameraToInitialPosition restores.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0, 1, -10);
        GameObject ui = new GameObject("UI") { tag = "UI" };
        ui.AddComponent<AdController>();
        // AdsPanel is the UI object's first child, which the splash recipe takes as its ads panel
        // through GetChild(0).
        Prefabs.Child(ui, "AdsPanel");
        GameObject header = new GameObject("Header") { tag = "Header" };
        header.AddComponent<HeaderMenuListener>().coinsText = Prefabs.Add<Text>(header, "coins");
        GameObject music = new GameObject("BackgroundMusic");
        music.AddComponent<AudioSource>();
        BackgroundMusicController controller = music.AddComponent<BackgroundMusicController>();
        controller.BMSound = new AudioClip("BMSound");
        controller.CrowedSound = new AudioClip("CrowedSound");
        new GameObject("SoundEffects").AddComponent<AudioSource>().gameObject.AddComponent<SoundEffectManager>();
        new GameObject("UFEBridge").AddComponent<UFEBridgeScript>().HeaderMenu = header;
        Prefabs.Register();
        UFE.config.characters = new CharacterInfo[30];
        // Thirty boxers, Boxer 0 to Boxer 29, share one model, so a new player's default boxer 27
        // exists and enemy indices wrap at 30.
        for (int i = 0; i < UFE.config.characters.Length; i++)
            UFE.config.characters[i] = new CharacterInfo { characterName = "Boxer " + i, lifePoints = 1000, maxGaugePoints = 500, characterPrefab = Resources.Load("Fighters/Model") };
    }

    public static GameObject Open(string name)
    {
        // The Frame after Instantiate runs Start on the new scripts, so the caller gets an object
        // that has already started.
        GameObject root = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(name));
        Engine.Frame();
        return root;
    }

    /// <summary>Taps the active object of that name: its Button must be enabled. Then a frame runs.</summary>
    public static bool Click(string name)
    {
        GameObject target = GameObject.Find(name);
        Button button = target == null ? null : target.GetComponent<Button>();
        // A missing object, a missing Button or a disabled Button all give the same message and
        // false, and nothing is invoked.
        if (button == null || !button.enabled)
        {
            Console.WriteLine(name + " cannot be tapped");
            return false;
        }
        button.onClick.Invoke();
        Engine.Frame();
        return true;
    }

    public static void Command(string line)
    {
        // The split stops at three words, so the third keeps its spaces and a set or pref value
        // may contain spaces; a missing word throws, which Program prints as an error.
        string[] words = line.Split(' ', 3);
        switch (words[0])
        {
            case "open": Open(words[1]); break;
            case "click": Click(words[1]); break;
            case "set": Set(words[1], words[2]); break;
            case "pref": Pref(words[1], words[2]); break;
            // For example, 'wait 0.5' runs 30 frames at the default 60 per second.
            case "wait": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
            case "show": foreach (GameObject root in Engine.Roots()) Show(root.transform, 0); break;
            default: Console.WriteLine("unknown command: " + words[0]); break;
        }
    }

    // "Type.member" is a public static; "Object/Type.member" a field of a component on an active object.
    static void Set(string target, string value)
    {
        string[] path = target.Split('/');
        string[] member = path[path.Length - 1].Split('.');
        // Matches the short type name in any loaded assembly and takes the first match; First
        // throws when none matches.
        Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == member[0]);
        GameObject holder = path.Length == 1 ? null : GameObject.Find(path[0]);
        // With no object part, or with no active object of that name, owner is null, which suits
        // only a static field.
        object owner = holder == null ? null : typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(holder, null);
        FieldInfo field = type.GetField(member[1]);
        // Enums parse by member name, e.g. 'set GameConstants.mode TOURNAMENT'.
        field.SetValue(owner, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, value) : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
    }

    static void Pref(string key, string value)
    {
        // '3' is stored as an int, '0.5' as a float, and anything else as a string; the stub's
        // GetFloat reads only floats, so write a float key's value with a point, e.g. 2500.0.
        if (int.TryParse(value, out int i)) PlayerPrefs.SetInt(key, i);
        else if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) PlayerPrefs.SetFloat(key, f);
        else PlayerPrefs.SetString(key, value);
    }

    /// <summary>
    /// Skips inactive subtrees. It prints a root's name, then only the enabled Text components
    /// below it, all at one two-space indent whatever the depth.
    /// </summary>
    static void Show(Transform node, int depth)
    {
        if (!node.gameObject.activeSelf) return;
        Text text = node.GetComponent<Text>();
        if (depth == 0) Console.WriteLine(node.name);
        else if (text != null && text.enabled) Console.WriteLine("  " + node.name + ": " + text.text);
        foreach (Transform child in node) Show(child, depth + 1);
    }
}
