// The start: registers the game's scenes, loads scene 0 and plays it from one command a line on standard
// input. Input commands (mouse, down, up, key, axis, tilt, touch) each last one frame; see README.md.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Play {
    public static void Main() {
        Console.SetOut(new Repeats(Console.Out));
        Start();
        for (string line; (line = Console.ReadLine()) != null;) {
            try { Do(line); } catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine(e.Message); }
        }
        Console.Out.Flush();
    }

    /// <summary>Starts the game afresh at scene 0 and runs its first frame.</summary>
    public static void Start() {
        Scenes.Register();
        Host.Start();
        Host.Frame();
    }

    public static void Do(string line) {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        switch (w[0]) {
            case "mouse": Host.mouse = w.Length > 2 ? new Vector3(F(w[1]), F(w[2]), 0) : Pointer(w[1]); break;
            case "down": Host.held = Host.down = true; break;
            case "up": Host.held = false; Host.up = true; break;
            case "click": Do("mouse " + w[1]); Do("down"); Do("up"); return;
            case "key": Host.keys.Add(Enum.Parse<KeyCode>(w[1])); break;
            case "axis": Host.axes[w[1]] = F(w[2]); break;
            case "tilt": Host.tilt = new Vector3(F(w[1]), F(w[2]), F(w[3])); break;
            case "touch":
                Host.touches = Enumerable.Range(0, (w.Length - 1) / 2)
                    .Select(i => w[2 + 2 * i].Split(':'))
                    .Select((p, i) => new Touch { position = Point(w[1 + 2 * i]), phase = Enum.Parse<TouchPhase>(p[0]), fingerId = p.Length > 1 ? int.Parse(p[1]) : i }).ToArray();
                break;
            case "platform": Host.platform = Enum.Parse<RuntimePlatform>(w[1]); return;
            case "wait": for (int i = int.Parse(w[1]); i > 0; i--) Host.Frame(); return;
            case "move": Find(w[1]).transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4])); return;
            case "send": Send(Find(w[1]), w[2], w.Length > 3 ? w[3] : null); return;
            case "show": if (w.Length > 1) ShowObject(Find(w[1])); else Show(); return;
            default: Console.WriteLine("unknown command: " + w[0]); return;
        }
        Host.Frame();
    }

    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>An object by name, active ones first.</summary>
    static GameObject Find(string name) {
        GameObject g = GameObject.Find(name) ?? Host.all.FirstOrDefault(o => o.name == name && !o.transform.root.gameObject.prefab);
        if (g == null) throw new ArgumentException("no object named " + name);
        return g;
    }

    static Vector2 Point(string s) {
        string[] xy = s.Split(',');
        Vector3 p = xy.Length == 2 ? new Vector3(F(xy[0]), F(xy[1]), 0) : Pointer(s);
        return new Vector2(p.x, p.y);
    }

    /// <summary>The screen point over the object, through a camera whose ray there hits it, else any camera showing it.</summary>
    static Vector3 Pointer(string name) {
        GameObject target = Find(name);
        Vector3? shown = null;
        foreach (Camera cam in Host.Scene.Select(g => g.GetComponent<Camera>()).Where(c => c && c.enabled)) {
            Vector3 p = cam.WorldToScreenPoint(target.transform.position);
            if (p.z <= 0 || p.x < 0 || p.y < 0 || p.x >= Screen.width || p.y >= Screen.height) continue;
            if (Physics.Raycast(cam.ScreenPointToRay(p), out RaycastHit hit) && hit.collider.gameObject == target) return new Vector3(p.x, p.y, 0);
            shown = shown ?? new Vector3(p.x, p.y, 0);
        }
        if (shown == null) Console.WriteLine("no camera shows " + name);
        return shown ?? Host.mouse;
    }

    /// <summary>Calls a method on each of the object's scripts that has it, as a scene's UI event would.</summary>
    static void Send(GameObject g, string method, string arg) {
        foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>()) {
            MethodInfo info = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null) continue;
            Host.Call(m, method, info.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
        }
    }

    static void Show() {
        foreach (GameObject g in Host.Scene.Where(g => g.transform.parent == null)) Show(g, "");
        foreach (var d in Host.drawn) Console.WriteLine("GUI " + d.texture.name + " at " + d.rect + " turned " + d.angle);
    }

    static void Show(GameObject g, string indent) {
        var line = new StringBuilder(indent + g.name + " " + g.transform.position);
        TextMesh text = g.GetComponent<TextMesh>();
        if (text) line.Append(" text \"" + text.text + "\"");
        SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
        if (sprite) line.Append(" " + Value(sprite.sprite) + " tint " + sprite.color);
        Console.WriteLine(line);
        foreach (Transform child in g.transform.children) if (child.gameObject.activeSelf) Show(child.gameObject, indent + "  ");
    }

    /// <summary>Each component with its public fields and state, as an inspector shows them.</summary>
    static void ShowObject(GameObject g) {
        Console.WriteLine(g.name + " (tag " + g.tag + (g.activeSelf ? ")" : ", inactive)"));
        foreach (Component c in g.components) {
            Console.WriteLine("  " + c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : ""));
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (MemberInfo m in t.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
                    if (m is FieldInfo f) Console.WriteLine("    " + f.Name + " = " + Value(f.GetValue(c)));
                    else if (m is PropertyInfo p && p.CanRead && p.GetIndexParameters().Length == 0) Console.WriteLine("    " + p.Name + " = " + Value(p.GetValue(c)));
                }
        }
    }

    static string Value(object v) {
        if (v is UnityEngine.Object o) return o ? o.name : "null";
        if (v is Array a) return "[" + string.Join(", ", a.Cast<object>().Select(Value)) + "]";
        return v == null ? "null" : v.ToString();
    }

    /// <summary>Writes a line said again and again (as a script's print each frame) once, with its count.</summary>
    sealed class Repeats : TextWriter {
        readonly TextWriter output;
        string last;
        int times;
        public Repeats(TextWriter output) { this.output = output; }
        public override Encoding Encoding { get { return output.Encoding; } }
        public override void WriteLine(string line) {
            if (line == last) { times++; return; }
            Flush();
            output.WriteLine(last = line);
        }
        readonly StringBuilder pending = new StringBuilder();
        public override void Write(char c) {
            if (c == '\n') { WriteLine(pending.ToString()); pending.Clear(); }
            else if (c != '\r') pending.Append(c);
        }
        public override void Flush() {
            if (times > 0) output.WriteLine("  (said " + times + " times more)");
            times = 0;
            output.Flush();
        }
    }
}
