// The console host: it plays the engine's part. It starts the game at the PreMenu scene, runs the
// frame loop and passes the player's typed commands to the game (see the README for the list).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each Host is one launch of the game. Commands set fields on Input or call into game objects,
/// then advance Engine in fixed steps of Step. Lines printed meanwhile are buffered until Run
/// returns them.
/// </summary>
public class Host
{
    /// <summary>
    /// Every command advances time in whole frames of this length, 1/30 s. For example, "wait 1"
    /// runs 30 frames.
    /// </summary>
    public const float Step = 1f / 30f;
    /// <summary>
    /// Taken once, on the first Host in the process, and shared by every later one. It holds the
    /// non-const, non-readonly static fields of the game's assembly and of the assembly holding
    /// GameObject, with Engine excluded. A relaunch therefore starts from the same static values as
    /// the first launch.
    /// </summary>
    static Dictionary<FieldInfo, object> startStatics;
    /// <summary>
    /// Collects Print lines between Run calls; Run empties it after reading it.
    /// </summary>
    readonly StringBuilder printed = new StringBuilder();

    /// <summary>A launch: the game's and the stand-ins' static state as at start; PlayerPrefs kept only on a relaunch.</summary>
    public Host(bool relaunch = false)
    {
        // Runs before Engine.Reset and the scene load, so objects built for PreMenu see the
        // starting static values. Engine is left out of the snapshot and has its own Reset call.
        RestoreStatics();
        Engine.Reset();
        // A relaunch keeps PlayerPrefs, so saved coins and unlocks carry over into the new launch.
        if (!relaunch) PlayerPrefs.DeleteAll();
        // Gives the engine Print as its output, which feeds the same buffer that Run returns.
        Engine.Output = Print;
        // PreMenu is one of the names Register adds, so registration has to come before LoadScene.
        Scenes.Register();
        Engine.LoadScene("PreMenu");
    }

    static void RestoreStatics()
    {
        // Only the first call reads values; every later call just writes the saved ones back.
        if (startStatics == null)
        {
            startStatics = new Dictionary<FieldInfo, object>();
            foreach (Type type in typeof(CarSelManager).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()))
            {
                // Reading a static field of an open generic type throws, so such types are
                // skipped.
                if (type == typeof(Engine) || type.ContainsGenericParameters) continue;
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Consts cannot be set and readonly fields are skipped. A reference-type field
                    // gets back the same object, so only the reference is restored, not that
                    // object's contents.
                    if (!f.IsLiteral && !f.IsInitOnly) startStatics[f] = f.GetValue(null);
                }
            }
        }
        foreach (KeyValuePair<FieldInfo, object> pair in startStatics) pair.Key.SetValue(null, pair.Value);
    }

    /// <summary>Plays the commands, one a line, and returns what was printed.</summary>
    public string Run(params string[] commands)
    {
        // Each command is trimmed and split on spaces, with empty pieces dropped: "wait  2"
        // becomes ["wait", "2"]. A blank line gives an empty array, which Do ignores.
        foreach (string command in commands) Do(command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
        // Only what this call printed is returned, because the buffer is cleared straight after.
        string text = printed.ToString();
        printed.Clear();
        return text;
    }

    void Print(string line) { printed.AppendLine(line); }

    void Frames(float seconds)
    {
        // The frame count is round(seconds / Step). "wait 1.5" gives 45 frames; "wait 0.01" rounds
        // 0.3 down to 0 frames.
        for (int i = 0, n = (int)Math.Round(seconds / Step); i < n; i++) Engine.Frame(Step);
    }

    static IEnumerable<Component> ActiveComponents()
    {
        // Filters on objects active in the hierarchy only. Components are returned whether or not
        // they are enabled, so callers check enabled themselves.
        return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Component>());
    }

    /// <summary>The live object of that name, an active one first.</summary>
    public static GameObject Named(string name)
    {
        // OrderBy is stable, so among objects with the same activity, Engine.Objects order
        // decides. Returns null when no object has that name.
        return Engine.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
    }

    void Do(string[] words)
    {
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "click":
                // "click" needs a class name; the argument defaults to an empty string when it is
                // left out.
                Click(words[1], words.Length > 2 ? words[2] : "");
                break;
            case "key":
                // The key name must match a KeyCode member exactly, or Enum.Parse throws. One
                // frame then runs so the game can see the press.
                Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                Engine.Frame(Step);
                break;
            case "tap":
                // A tap spans two frames, the press and then the release, and touchCount is set to
                // 1 before each.
                Input.touchCount = 1;
                Input.mouseDown = true;
                Engine.Frame(Step);
                Input.touchCount = 1;
                Input.mouseUp = true;
                Engine.Frame(Step);
                break;
            case "drag":
                // Expects four numbers, x1 y1 x2 y2, which are parsed with the current culture.
                Drag(words.Skip(1).Select(float.Parse).ToArray());
                break;
            case "wait":
                Frames(float.Parse(words[1]));
                break;
            case "enter":
                // "enter" always uses the player's car, taken from RCC_CarControllerV3.Inst.
                Enter(RCC_CarControllerV3.Inst, words[1]);
                break;
            case "drive":
                GameObject ai = Named(words[1]);
                // A missing AI object gives a null car, which Enter reports as "the car can't
                // move".
                Enter(ai ? ai.GetComponent<RCC_CarControllerV3>() : null, words[2]);
                break;
            case "drift":
                // The drift flag is held for the given seconds; then one more frame runs with it
                // off, so the game sees the drift end.
                RCC_CarControllerV3.Inst.TempIsDrifting = true;
                Frames(float.Parse(words[1]));
                RCC_CarControllerV3.Inst.TempIsDrifting = false;
                Engine.Frame(Step);
                break;
            case "turn":
                // Sets an absolute yaw, with pitch and roll zeroed, rather than turning relative
                // to the current heading.
                RCC_CarControllerV3.Inst.transform.rotation = Quaternion.Euler(0, float.Parse(words[1]), 0);
                Engine.Frame(Step);
                break;
            case "pref":
                // When PlayerPrefs.Show returns null, "(not set)" is printed.
                Print(words[1] + " = " + (PlayerPrefs.Show(words[1]) ?? "(not set)"));
                break;
            case "show":
                Show();
                break;
            default:
                Print("unknown command: " + string.Join(" ", words));
                break;
        }
    }

    /// <summary>What a UI button does: calls the button method of the active component of that class.</summary>
    void Click(string className, string argument)
    {
        Engine.StartNew();
        // Picks the first enabled MonoBehaviour, on an active object, whose type's simple name
        // equals className. With several matches, Engine.Objects order and then component order
        // decide.
        MonoBehaviour target = ActiveComponents().OfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == className && b.enabled);
        if (target == null)
        {
            Print("no active " + className);
            return;
        }
        // All three handler names are passed with the same argument, because button classes name
        // their handler differently; BuyPopUpManager, for example, uses ButtonActions.
        foreach (string method in new[] { "ButtonActions", "MenuButtonActions", "ButtonAction" }) Engine.Call(target, method, argument);
        // One frame runs after the handler so its effects show up in the next command.
        Engine.Frame(Step);
    }

    /// <summary>A car drives into a trigger, unless the trigger is off or the car can't be controlled.</summary>
    void Enter(RCC_CarControllerV3 car, string trigger)
    {
        GameObject target = Named(trigger);
        // The trigger is checked first, so when both are missing, only the trigger is reported. A
        // frame still runs on every branch.
        if (target == null || !target.activeInHierarchy) Print(trigger + " is not there");
        else if (car == null || !car.canControl) Print("the car can't move");
        else car.gameObject.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
        Engine.Frame(Step);
    }

    /// <summary>One finger moves across the screen over ten frames, then lifts.</summary>
    void Drag(float[] p)
    {
        // i runs from 0 to 10, giving 11 frames with linearly interpolated positions; the press is
        // on frame 0 only. For "drag 0 0 100 50", frame 5 is at (50, 25).
        for (int i = 0; i <= 10; i++)
        {
            Input.touchCount = 1;
            Input.mouseDown = i == 0;
            Input.mousePosition = new Vector3(p[0] + (p[2] - p[0]) * i / 10f, p[1] + (p[3] - p[1]) * i / 10f, 0);
            Engine.Frame(Step);
        }
        // The release happens at the last position, (x2, y2), on a frame of its own.
        Input.touchCount = 1;
        Input.mouseUp = true;
        Engine.Frame(Step);
    }

    void Show()
    {
        Print("scene: " + Application.loadedLevelName);
        Print("panels: " + string.Join(", ", Scenes.Panels.Where(o => o.activeInHierarchy).Select(o => o.name)));
        foreach (Text text in ActiveComponents().OfType<Text>())
        {
            // Disabled texts are skipped. The level HUD's TimeLeft, for example, is disabled when
            // built and stays hidden until it is enabled.
            if (text.enabled) Print(text.name + ": " + text.text);
        }
        foreach (CarColorChanger car in ActiveComponents().OfType<CarColorChanger>())
        {
            GameObject[] parts = { car.Body, car.Glass, car.Tyre1, car.Tyre2, car.Tyre3, car.Tyre4 };
            // Reads the material from each part's MeshRenderer in the order Body, Glass and the
            // four tyres; a missing material shows as "(none)".
            Print(car.name + ": " + string.Join(" ", parts.Select(p => p.GetComponent<MeshRenderer>().material).Select(m => m ? m.name : "(none)")));
        }
        foreach (OrbitCamera orbit in ActiveComponents().OfType<OrbitCamera>())
        {
            float yaw = orbit.transform.rotation.eulerAngles.y;
            // Unity gives yaw in 0..360; this maps it to -180..180, so 270 prints as -90.
            Print("camera: " + Mathf.RoundToInt(yaw > 180 ? yaw - 360 : yaw));
        }
    }
}
