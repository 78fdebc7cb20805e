// Does the engine's part for the game's scripts on the engine stand-in: builds each scene's objects as
// the scene files would hold them (the art is blank), runs frames of 1/30 s, loads the level that a
// script asks for after the frame, and turns typed lines into a player's input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps no fields of its own: scene, clock, input, keyboard and prefs all live in the static
/// Engine, Application, Input and PlayerPrefs, so building a second Host resets the world of the
/// first.
/// </summary>
public class Host
{
    public const string Commands = "commands: scene NAME, frames N, tilt X Y, touch FIELD, type TEXT, enter, hit TAG, show\n";

    public Host(string prefsPath)
    {
        // Reset runs first so that no object, coroutine or keyboard from an earlier run survives
        // and prefs come from prefsPath. The splash objects that Load builds start their scripts
        // only on the first frame.
        Engine.Reset(prefsPath);
        Load("Splash");
    }

    public static void Main()
    {
        // With the invariant culture, the floats that Show and the vector ToString overrides
        // concatenate print with a dot on any machine, and int.Parse reads frame counts the same
        // way.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Host host = new Host("prefs.txt");
        Console.Write(Commands + host.Run("show"));
        string line;
        // quitAsked is checked before each read, so a line that makes a script call
        // Application.Quit ends the loop once its output is written; end of input ends it too.
        while (!Application.quitAsked && (line = Console.ReadLine()) != null)
        {
            try
            {
                Console.Write(host.Run(line));
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                // A number that won't parse for frames or tilt, or a tilt with one value, lands
                // here and reprints the command list; any other exception, including one thrown by
                // a script, ends the program.
                Console.Write(Commands);
            }
        }
    }

    public T Find<T>() where T : Component
    {
        // Searches every component of every object in creation order and returns the first that is
        // a T, or null when there is none.
        return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
    }

    public string Load(string scene)
    {
        // Gives 1 to 12 for "Scene01" to "Scene12" and 0 for anything else: "Scene07" gives 7,
        // while "Scene7" gives 0 because of the two-digit format.
        int river = Enumerable.Range(1, 12).FirstOrDefault(r => scene == "Scene" + r.ToString("00"));
        if (scene != "Splash" && scene != "StartScene" && river == 0)
        {
            // The current scene stays as it is; clearing the request stops Frames from retrying
            // the unknown name after every later frame.
            Application.levelToLoad = null;
            return "no scene " + scene + "\n";
        }
        Engine.LoadScene(scene);
        if (scene == "Splash")
        {
            GameObject splash = new GameObject("Splash");
            splash.AddComponent<GUITexture>().texture = Blank("splash1");
            DualSplashScreen screen = splash.AddComponent<DualSplashScreen>();
            screen.texture2 = Blank("splash2");
            screen.loadMenu = "StartScene";
        }
        else if (scene == "StartScene")
        {
            GUI_MainMenu menu = new GameObject("Menu").AddComponent<GUI_MainMenu>();
            menu.buttonUI = Toolkit("buttonGUI");
            menu.textUI = Toolkit("textGUI");
            menu.isLocked = true;
            // Shares the menu's object; its Main finds the menu with FindObjectOfType on the first
            // frame.
            menu.gameObject.AddComponent<HSController>();
        }
        else
        {
            GameObject kayak = new GameObject("Kayak");
            kayak.transform.position = new Vector3(0, 38.8f, -989.5f);
            kayak.AddComponent<CharacterController>();
            kayak.AddComponent<Renderer>();
            AnimatedCharTextureUV sprite = kayak.AddComponent<AnimatedCharTextureUV>();
            sprite.kayak1 = Blank("blueKayak");
            sprite.kayak2 = Blank("redKayak");
            sprite.kayak3 = Blank("zebraKayak");
            kayak.AddComponent<AccelerometerMover>();
            // StartController saves under river = nextSceneToLoad - 1, so Scene03 gets 4 here and
            // its finish is stored in "Level" and "showTime3".
            kayak.AddComponent<StartController>().nextSceneToLoad = river + 1;
            GameObject water = new GameObject("River");
            water.AddComponent<Renderer>();
            water.AddComponent<AnimatedTextureUV>();
            // Not kept here: the toolkits stand in the scene under their names, and Show lists the
            // texts and sprites of each UIToolkit present.
            Toolkit("buttonGUI");
            Toolkit("textGUI");
            new GameObject("HUD").AddComponent<GUI_HUD>();
        }
        return "loaded " + scene + "\n";
    }

    public string Frames(int count)
    {
        string said = "";
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(1 / 30f);
            // Checked after each frame, so the new scene's scripts get Main and Start on the next
            // frame, and each "loaded" or "no scene" line is gathered into said.
            if (Application.levelToLoad != null)
                said += Load(Application.levelToLoad);
        }
        return said;
    }

    public string Run(string line)
    {
        // Splitting at the first space only keeps later spaces, so "type two words" types "two
        // words"; a bare "frames" leaves rest empty and int.Parse throws.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "scene":
                return Load(rest);
            case "frames":
                return Frames(int.Parse(rest));
            case "tilt":
                string[] xy = rest.Split(' ');
                // The tilt holds until the next tilt or Reset; z is always 0.
                Input.acceleration = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
                return "";
            case "touch":
                // Takes the first script, in object order, with a public field named exactly rest
                // whose value is a UIButton; a field of that name holding anything else is passed
                // over.
                UIButton button = Scripts().Select(s => s.GetType().GetField(rest)?.GetValue(s) as UIButton).FirstOrDefault(b => b != null);
                if (button == null)
                    return "no button " + rest + "\n";
                // A hidden button ignores the touch, yet the command still answers with nothing.
                button.touch();
                return "";
            case "type":
                // The keyboard hands the text over on the next frame.
                if (TouchScreenKeyboard.current == null)
                    return "no keyboard open\n";
                TouchScreenKeyboard.current.text = rest;
                return Frames(1);
            case "enter":
                if (TouchScreenKeyboard.current == null)
                    return "no keyboard open\n";
                // done is set on the keyboard before current is cleared, so a script still holding
                // it sees done on a later frame, while visible turns false at once; no frame runs
                // here.
                TouchScreenKeyboard.current.done = true;
                TouchScreenKeyboard.current = null;
                return "";
            case "hit":
                StartController kayak = Find<StartController>();
                if (kayak == null)
                    return "no kayak here\n";
                // The new object is named and tagged rest and stays in the scene unless a script
                // destroys it, as StartController does with a "Balloon".
                GameObject thing = new GameObject(rest) { tag = rest };
                Engine.Trigger(kayak.gameObject, thing.AddComponent<Collider>());
                return "";
            case "show":
                return Show();
            default:
                return Commands;
        }
    }

    public string Show()
    {
        // Lines come in a fixed order: level, splash, visible non-blank texts, visible buttons,
        // other visible sprites, kayak and water, then prefs.
        string shown = "level " + Application.loadedLevelName + "\n";
        GUITexture splash = Find<GUITexture>();
        if (splash != null)
            shown += "splash image " + (splash.texture == null ? "none" : splash.texture.name) + " alpha " + splash.color.a + "\n";
        List<UIToolkit> toolkits = Engine.objects.SelectMany(go => go.components).OfType<UIToolkit>().ToList();
        // Hidden or whitespace-only texts are skipped, and a text "A\nB" prints as "A / B".
        foreach (UITextInstance text in toolkits.SelectMany(t => t.texts).Where(t => !t.hidden && t.text.Trim() != ""))
            shown += "text \"" + text.text.Replace("\n", " / ") + "\"\n";
        foreach (MonoBehaviour script in Scripts())
            foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(UIButton)))
            {
                UIButton button = (UIButton)field.GetValue(script);
                if (button != null && !button.hidden)
                    shown += "button " + field.Name + " " + button.file + "\n";
            }
        foreach (UISprite sprite in toolkits.SelectMany(t => t.sprites).Where(s => !s.hidden && !(s is UIButton)))
            shown += "sprite " + sprite.file + (sprite.animation == null ? "" : " playing " + sprite.animation) + "\n";
        AccelerometerMover kayak = Find<AccelerometerMover>();
        if (kayak != null)
        {
            // The Renderer is the one Load adds to the kayak; lean is the raw y of its local
            // rotation quaternion.
            Material look = kayak.renderer.material;
            shown += "kayak position " + kayak.transform.position + " lean " + kayak.transform.localRotation.y
                + " texture " + look.mainTexture?.name + " offset " + look.mainTextureOffset + "\n";
            shown += "water offset " + Find<AnimatedTextureUV>().renderer.material.mainTextureOffset + "\n";
        }
        // SortedDictionary keeps prefs in key order, so equal values always print the same line.
        return shown + "prefs " + string.Join(" ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)) + "\n";
    }

    private static IEnumerable<MonoBehaviour> Scripts()
    {
        return Engine.objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
    }

    private static Texture2D Blank(string name)
    {
        // Only the name is set, which is what Show prints for a texture.
        return new Texture2D { name = name };
    }

    private static UIToolkit Toolkit(string name)
    {
        return new GameObject(name).AddComponent<UIToolkit>();
    }
}
