/*
 * Drives the game from the console: after the Main scene loads, each input line is split into
 * words and run as one command, most of them followed by a frame. Clicks call a Button's onClick
 * and the pointer handlers, while call and show work through reflection. A drag leaves
 * Input.mouseHeld set across lines, and pressed keeps an object between press and release, so
 * those commands depend on order. Bad numbers, missing words and unknown names or commands print
 * the help and the loop goes on; other exceptions end the program.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Starts the game: the Main scene on the platform named by the argument (the desktop by default),
/// then one command a line from standard input, each followed by a frame.
/// </summary>
public static class Program
{
    const string Help = "commands: click NAME | press NAME | release | mouse X Y | drag DX DY | wait S | move NAME X Y Z | zoom D | call NAME METHOD [ARGS] | show NAME";
    /// <summary>
    /// One pointer event serves every press, release and click. Its position is copied from
    /// Input.mousePosition before a click or press uses it.
    /// </summary>
    static readonly PointerEventData pointer = new PointerEventData();
    static GameObject pressed;

    public static void Main(string[] args)
    {
        // The argument is matched without regard to case, so android gives Android. An unknown
        // name throws outside the try below and stops the program.
        var platform = args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0], true) : RuntimePlatform.LinuxPlayer;
        MainScene.Start(platform);
        // One frame runs before the first command is read.
        Engine.Frame();
        Console.WriteLine($"Main scene loaded on {platform}. " + Help);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Runs of spaces collapse, and a blank line is skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try
            {
                Run(words);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine($"'{line}': " + e.Message + ". " + Help);
            }
        }
    }

    public static void Run(string[] words)
    {
        // Drag deltas are cleared before every command, so a drag moves the mouse only during its
        // own frame.
        Input.mouseX = Input.mouseY = 0;
        // Example: the commands drag 5 0, drag 5 0, click Play give two frames with the button
        // held, one frame with it released, then the click and its frame.
        if (Input.mouseHeld && words[0] != "drag")
        {
            // A drag ends with a frame of the button released.
            Input.mouseHeld = false;
            Engine.Frame();
        }
        switch (words[0])
        {
            case "wait":
                // Runs frames until their summed time reaches S, about S / frameTime of them. It
                // returns without the extra frame at the end of Run.
                for (float t = 0; t < Number(words[1]); t += Engine.frameTime) Engine.Frame();
                return;
            case "show":
                // show only reads state, so it runs no frame.
                Show(Find(words[1]));
                return;
            case "click":
                GameObject target = Find(words[1]);
                // An inactive target is reported and gets no call and no frame.
                if (!Clickable(target)) return;
                pointer.position = Input.mousePosition;
                // The Button's onClick runs first if there is one, then every pointer-down,
                // pointer-up and pointer-click handler on the object, in that order.
                target.GetComponent<Button>()?.onClick.Invoke();
                foreach (var handler in target.GetComponents<IPointerDownHandler>()) handler.OnPointerDown(pointer);
                foreach (var handler in target.GetComponents<IPointerUpHandler>()) handler.OnPointerUp(pointer);
                foreach (var handler in target.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(pointer);
                break;
            case "press":
                pressed = Find(words[1]);
                if (!Clickable(pressed)) return;
                pointer.position = Input.mousePosition;
                foreach (var handler in pressed.GetComponents<IPointerDownHandler>()) handler.OnPointerDown(pointer);
                break;
            case "release":
                if (pressed != null)
                    foreach (var handler in pressed.GetComponents<IPointerUpHandler>()) handler.OnPointerUp(pointer);
                pressed = null;
                break;
            case "mouse":
                // A one-frame tap at that point: the button is held during this frame, then
                // released for the frame at the end.
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]));
                Input.mouseHeld = true;
                Engine.Frame();
                Input.mouseHeld = false;
                break;
            case "drag":
                Input.mouseX = Number(words[1]);
                Input.mouseY = Number(words[2]);
                // Deltas add up. For example, after mouse 100 100, the command drag 10 -5 leaves
                // the mouse at (110, 95), held until a later command that is not a drag.
                Input.mousePosition += new Vector3(Input.mouseX, Input.mouseY);
                pointer.position = Input.mousePosition;
                Input.mouseHeld = true;
                break;
            case "move":
                Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                break;
            case "zoom":
                // Sets the demo's static distance directly and flags it as changed.
                CFX_Demo_New.currentDistance = Number(words[1]);
                CFX_Demo_New.distanceChanged = true;
                break;
            case "call":
                Call(Find(words[1]), words[2], words.Skip(3).ToArray());
                break;
            default:
                throw new ArgumentException("unknown command");
        }
        // The frame in which the command's effects take place.
        Engine.Frame();
    }

    /// <summary>
    /// Invariant culture means 0.5 parses the same in any locale. Text that is not a number throws
    /// a FormatException, which Main reports.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>
    /// Returns the last object with that name in Engine.Objects, or throws an ArgumentException
    /// that Main reports.
    /// </summary>
    static GameObject Find(string name) =>
        Engine.Objects.LastOrDefault(o => o.name == name) ?? throw new ArgumentException($"no object named {name}");

    static bool Clickable(GameObject o)
    {
        if (!o.activeInHierarchy) Console.WriteLine(o.name + " is not active");
        return o.activeInHierarchy;
    }


    // A public method of one of the object's scripts; an Action argument prints when it is called.
    static void Call(GameObject o, string method, string[] args)
    {
        // Uses the first component with a public instance method of that name whose count of
        // non-Action parameters equals the number of words given. Action parameters get a callback
        // that prints; the others take the words in order, converted to their types. For example,
        // a method taking (float, Action) called with 0.5 gets 0.5f and a callback.
        foreach (Component component in o.GetComponents<Component>())
        {
            MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
            if (info == null || info.GetParameters().Count(p => p.ParameterType != typeof(Action)) != args.Length) continue;
            var given = args.GetEnumerator();
            object[] values = info.GetParameters().Select(p => p.ParameterType == typeof(Action)
                ? (Action)(() => Console.WriteLine($"{o.name}.{method}: callback"))
                : given.MoveNext() ? Convert.ChangeType(given.Current, p.ParameterType, CultureInfo.InvariantCulture) : null).ToArray();
            object result = info.Invoke(component, values);
            // A void method prints nothing.
            if (info.ReturnType != typeof(void)) Console.WriteLine($"{o.name}.{method} = {Value(result)}");
            return;
        }
        throw new ArgumentException($"{o.name} has no method {method} taking {args.Length} arguments");
    }

    static void Show(GameObject o)
    {
        Console.WriteLine($"{o.name}: active {o.activeInHierarchy}, position {o.transform.position}, rotation {o.transform.rotation}, children {o.transform.childCount}");
        // Lists every field declared by each component's own type, public or private, skipping the
        // object's first component.
        foreach (Component component in o.GetComponents<Component>().Skip(1))
        {
            // Auto-property backing fields such as <Name>k__BackingField print as Name.
            var fields = component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .Select(f => f.Name.Trim('<').Split('>')[0] + " = " + Value(f.GetValue(component)));
            string enabled = component is Behaviour b ? (b.enabled ? " (enabled)" : " (disabled)") : "";
            Console.WriteLine($"  {component.GetType().Name}{enabled}: " + string.Join(", ", fields));
        }
    }

    /// <summary>
    /// Order matters: Component comes before UnityEngine.Object so a script prints its object's
    /// name, and string comes before IEnumerable so text is not split into characters. Collections
    /// print element by element, e.g. [Waypoint1, Waypoint2, Waypoint3]. Floats keep at most two
    /// decimals, so 1.234 prints 1.23 and 2 prints 2.
    /// </summary>
    static string Value(object value) => value switch
    {
        null => "null",
        Component component => component.gameObject.name,
        UnityEngine.Object obj => obj.name,
        LayerMask mask => mask.value.ToString(),
        string text => text,
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Value)) + "]",
        float number => number.ToString("0.##", CultureInfo.InvariantCulture),
        _ => value.ToString(),
    };
}
