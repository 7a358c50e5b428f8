// The player's commands. Frames run 60 a second of real time, also while the next command is
// awaited; each command is echoed ("> line") before it runs:
//   wait S                 run frames for S seconds
//   click Type.Method [a]  call the public method on the active component of that type (as a
//                          button's OnClick does); Type@Object picks the component on that object.
//                          The argument is parsed to the parameter: int, float, bool, string, or
//                          the name of an object for a GameObject / component parameter.
//   type TEXT              set the promo-code field (MainMenuUI.settings.textCode)
//   key Up|Down|Left|Right hold that button for one frame
//   tap X Y                press the mouse at a screen point, then release
//   swipe X Y DX DY        press at a point, drag by (DX, DY), then release
//   show                   print the scene, the board (in game) or the sound, the save's totals
//                          and lives, the map buttons, the running animations, every active Text
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using RenreVex.UI.MapMenu;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

class Commands
{
    const double FrameTime = 1.0 / 60.0;

    readonly BlockingCollection<string> lines = new BlockingCollection<string>();
    readonly Stopwatch clock = Stopwatch.StartNew();
    double lastFrame;
    double nextFrame;
    double frameEnd;

    /// <summary>
    /// A script file is read whole, so its commands run back to back; standard input is read
    /// aside, so frames keep running while a person types.
    /// </summary>
    public Commands(TextReader input, bool script)
    {
        if (script)
        {
            string line;
            while ((line = input.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
            return;
        }
        var reader = new Thread(() =>
        {
            string line;
            while ((line = input.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();
    }

    public int Run()
    {
        Frame();
        lastFrame = frameEnd; // the start (the first scene's load) is no game time either
        while (true)
        {
            if (lines.TryTake(out string line))
            {
                Execute(line.Trim());
            }
            else if (lines.IsCompleted)
            {
                return 0;
            }
            else
            {
                Frame();
            }
        }
    }

    /// <summary>
    /// One frame, paced to 60 a second of real time. The time spent outside frames since the last
    /// one (a command's own work: a click's call, a show) is no game time.
    /// </summary>
    void Frame()
    {
        double now = clock.Elapsed.TotalSeconds;
        lastFrame += now - frameEnd;
        if (now < nextFrame)
        {
            Thread.Sleep(TimeSpan.FromSeconds(nextFrame - now));
            now = clock.Elapsed.TotalSeconds;
        }
        nextFrame = Math.Max(nextFrame + FrameTime, now);
        float dt = (float)(now - lastFrame);
        lastFrame = now;
        EngineHost.Step(dt);
        frameEnd = clock.Elapsed.TotalSeconds;
    }

    void Frames(int n)
    {
        for (int i = 0; i < n; i++) Frame();
    }

    void Execute(string line)
    {
        if (line.Length == 0 || line.StartsWith("#")) return;
        Console.WriteLine("> " + line);
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        string rest = line.Substring(words[0].Length).Trim();
        try
        {
            switch (words[0])
            {
                case "wait": Wait(double.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "click": Click(words[1], words.Length > 2 ? rest.Substring(words[1].Length).Trim() : null); break;
                case "type": Type(rest); break;
                case "key": Key(words[1]); break;
                case "tap": Press(Number(words[1]), Number(words[2]), 0, 0); break;
                case "swipe": Press(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4])); break;
                case "show": Show(); break;
                default: Console.WriteLine("error: unknown command " + words[0]); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("error: bad arguments: " + line);
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    void Wait(double seconds)
    {
        double end = clock.Elapsed.TotalSeconds + seconds;
        while (clock.Elapsed.TotalSeconds < end) Frame();
    }

    void Key(string button)
    {
        EngineHost.HeldButtons.Add(button);
        Frame();
        EngineHost.HeldButtons.Remove(button);
    }

    /// <summary>
    /// Holds the press still for a few frames (the game reads the press point a frame or two after
    /// it sees the button), drags over five frames, holds, then releases.
    /// </summary>
    void Press(float x, float y, float dx, float dy)
    {
        EngineHost.MousePosition = new Vector3(x, y, 0);
        EngineHost.MouseHeld = true;
        bool drag = dx != 0 || dy != 0;
        Frames(drag ? 3 : 4);
        if (drag)
        {
            for (int i = 1; i <= 5; i++)
            {
                EngineHost.MousePosition = new Vector3(x + dx * i / 5, y + dy * i / 5, 0);
                Frame();
            }
            Frames(2);
        }
        EngineHost.MouseHeld = false;
        Frames(2);
    }

    void Type(string text)
    {
        if (MainMenuUI.instance == null)
        {
            Console.WriteLine("error: no promo-code field in this scene");
            return;
        }
        MainMenuUI.instance.settings.textCode.text = text;
    }

    #region click

    void Click(string target, string arg)
    {
        int dot = target.LastIndexOf('.');
        if (dot < 0)
        {
            Console.WriteLine("error: click needs Type.Method");
            return;
        }
        string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1), objectName = null;
        int at = typeName.IndexOf('@');
        if (at >= 0)
        {
            objectName = typeName.Substring(at + 1);
            typeName = typeName.Substring(0, at);
        }

        Type type = FindType(typeName);
        if (type == null)
        {
            Console.WriteLine("error: no type " + typeName);
            return;
        }
        var methods = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
            .Where(m => m.Name == methodName && Fits(m, arg)).ToList();
        if (methods.Count == 0)
        {
            Console.WriteLine("error: no public method " + type.Name + "." + methodName + (arg == null ? "()" : "(" + arg + ")"));
            return;
        }
        MethodInfo method = methods.OrderBy(m => m.GetParameters().Length).First();

        Component receiver = null;
        if (!method.IsStatic)
        {
            receiver = ActiveComponents(type).FirstOrDefault(c => objectName == null || c.gameObject.name == objectName);
            if (receiver == null)
            {
                Console.WriteLine("error: no active " + type.Name + (objectName != null ? " on " + objectName : ""));
                return;
            }
            // A button that is not interactable does not call its handler.
            var button = receiver.GetComponent<Button>();
            if (button != null && (!button.interactable || !button.enabled))
            {
                Console.WriteLine("error: " + receiver.gameObject.name + " is not interactable");
                return;
            }
        }

        ParameterInfo[] ps = method.GetParameters();
        object[] values = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
        {
            values[i] = i == 0 && arg != null ? Parse(arg, ps[i].ParameterType) : ps[i].DefaultValue;
        }
        if (values.Length > 0 && values[0] == null && arg != null)
        {
            Console.WriteLine("error: no object " + arg + " for " + ps[0].ParameterType.Name);
            return;
        }
        try
        {
            method.Invoke(receiver, values);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine("error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            Console.WriteLine(e.InnerException.StackTrace);
        }
    }

    static Type FindType(string name)
    {
        foreach (Assembly asm in new[] { typeof(SaveManager).Assembly, typeof(GameObject).Assembly })
        {
            foreach (Type t in asm.GetTypes())
            {
                if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) return t;
            }
        }
        return null;
    }

    static bool Fits(MethodInfo m, string arg)
    {
        ParameterInfo[] ps = m.GetParameters();
        if (arg == null) return ps.All(p => p.IsOptional);
        return ps.Length >= 1 && ps.Skip(1).All(p => p.IsOptional) && CanParse(ps[0].ParameterType, arg);
    }

    static bool CanParse(Type t, string arg)
    {
        if (t == typeof(int)) return int.TryParse(arg, out _);
        if (t == typeof(float) || t == typeof(double)) return double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
        if (t == typeof(bool)) return bool.TryParse(arg, out _);
        return t == typeof(string) || typeof(UnityEngine.Object).IsAssignableFrom(t);
    }

    static object Parse(string arg, Type t)
    {
        if (t == typeof(int)) return int.Parse(arg);
        if (t == typeof(float)) return float.Parse(arg, CultureInfo.InvariantCulture);
        if (t == typeof(double)) return double.Parse(arg, CultureInfo.InvariantCulture);
        if (t == typeof(bool)) return bool.Parse(arg);
        if (t == typeof(string)) return arg;
        // An object reference, as a scene file wires it: the object of that name (active ones first).
        GameObject go = EngineHost.AllObjects().Where(g => g.name == arg).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
        if (go == null) return null;
        if (t == typeof(GameObject)) return go;
        return go.GetComponent(t);
    }

    static IEnumerable<Component> ActiveComponents(Type type)
    {
        foreach (GameObject go in EngineHost.AllObjects())
        {
            if (!go.activeInHierarchy) continue;
            foreach (Component c in go.GetComponents<Component>())
            {
                if (!type.IsInstanceOfType(c)) continue;
                if (c is Behaviour b && !b.enabled) continue;
                yield return c;
            }
        }
    }

    #endregion

    #region show

    void Show()
    {
        string scene = SceneManager.GetActiveScene().name;
        Console.WriteLine("scene: " + scene);
        if (scene == "InGame") InGameScene.Show();
        else Console.WriteLine(InGameScene.SoundLine().TrimEnd());

        GameData save = SaveManager.save;
        if (save != null)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
                "save: PP {0}, watts {1}, fails {2}, consecutive loses {3}{4}",
                save.powerPoints, save.watts, save.fails, save.consecutiveLoses,
                save.unlockedLives ? ", unlocked lives" : save.tempUnlockedLives ? ", lives unlocked until " + save.tempUnlockedDate.ToString("yyyy-MM-dd") : ""));
            var lives = new List<string>();
            for (int i = 0; i < save.lives.Length; i++)
            {
                Live life = save.lives[i];
                string state = life.active ? (life.dirty ? "in use" : "full") : "empty";
                if (!life.active)
                {
                    double left = life.delta - TimeSpan.FromTicks(DateTime.Now.Ticks - life.time).TotalMinutes;
                    state += string.Format(CultureInfo.InvariantCulture, " ({0:0.0} min)", left);
                }
                lives.Add((i + 1) + " " + state);
            }
            Console.WriteLine("lives: " + string.Join(", ", lives));
        }

        if (scene == "MapMenu")
        {
            // What each level button shows: locked, open, or done with its power points.
            var states = new List<string>();
            foreach (MapButtons b in ActiveComponents(typeof(MapButtons)))
            {
                string state = !b.button.interactable ? "locked" : "open";
                if (b.energy[0].overrideSprite != null)
                {
                    state = "done " + b.energy.Count(e => e.overrideSprite != null && e.overrideSprite.name == "Sprites/PowerPointFull") + "PP";
                }
                states.Add(b.number + " " + state);
            }
            Console.WriteLine("map: " + string.Join(", ", states));
        }

        // Animators in a triggered state (each lasts 0.5 s): the menu and panel transitions.
        var playing = new List<string>();
        foreach (Animator a in ActiveComponents(typeof(Animator)))
        {
            string state = a.GetCurrentAnimatorStateInfo(0).ToString();
            if (state.StartsWith("playing")) playing.Add(a.gameObject.name + state.Substring("playing".Length));
        }
        if (playing.Count > 0) Console.WriteLine("animating: " + string.Join(", ", playing));

        foreach (GameObject go in EngineHost.AllObjects())
        {
            if (!go.activeInHierarchy) continue;
            foreach (Text t in go.GetComponents<Text>())
            {
                if (t.enabled && !string.IsNullOrEmpty(t.text)) Console.WriteLine("  " + Path(go) + ": " + t.text.Replace("\n", " / "));
            }
        }
    }

    /// <summary>The object's name after its parent's and grandparent's, enough to tell the panels' texts apart.</summary>
    static string Path(GameObject go)
    {
        string path = go.name;
        Transform t = go.transform.parent;
        for (int i = 0; i < 2 && t != null; i++, t = t.parent) path = t.gameObject.name + "/" + path;
        return path;
    }

    #endregion
}
