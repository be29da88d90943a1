// The start: plays the engine's part. It builds the scenes the game loads by name, runs them frame
// by frame at 30 frames a second and takes the player's input as typed commands, one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Host
{
    public const float FrameTime = 1f / 30f;
    readonly TextWriter m_out;
    string m_shownScene = "";

    public Host(TextWriter output)
    {
        m_out = output;
        Debug.Out = output;
        Engine.SceneBuilder = Build;
    }

    static bool Build(string name)
    {
        Ui.Reset();
        switch (name)
        {
            case "Title": TitleScene.Build(); return true;
            case "Garage": GarageScene.Build(); return true;
            case "mtGameScene": BattleScene.Build(); return true;
            default: return false;
        }
    }

    /// <summary>Loads the first scene, as the game starts.</summary>
    public void Start(string scene = "Title")
    {
        Engine.Restart();
        Ui.Reset();
        if (scene != "none") Engine.LoadNow(scene, false);
        Frames(1);
    }

    public void Frames(int count)
    {
        // Scripts placed by hand wake when the frames run, as when play is pressed in the editor.
        if (m_placing) { m_placing = false; Engine.EndLoad(); }
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(FrameTime);
            if (Engine.LoadedLevelName != m_shownScene)
            {
                m_shownScene = Engine.LoadedLevelName;
                m_out.WriteLine("Scene " + m_shownScene);
                ListTargets();
            }
            // The balance-error mini-game lists its pieces and their places as it shows them.
            bool balance = Ui.Targets.Any(t => Piece(t.Key) && t.Value().width > 0);
            if (balance && !m_balance)
            {
                m_out.WriteLine("Balance error: drag each piece onto its place");
                ListTargets(Piece);
            }
            m_balance = balance;
        }
    }

    bool m_balance;

    public void Wait(float seconds) { Frames(Math.Max(1, (int)Math.Round(seconds / FrameTime))); }

    static bool Piece(string target) { return target.StartsWith("Piece") || target.StartsWith("Place"); }

    /// <summary>The controls that are there now, a hidden piece of the mini-game aside.</summary>
    void ListTargets(Func<string, bool> which = null)
    {
        foreach (var t in Ui.Targets)
            if ((which == null || which(t.Key)) && t.Value().width > 0) m_out.WriteLine("  " + t.Key + " " + t.Value());
    }

    /// <summary>
    /// The texts on screen, as the renderer would draw them: shown, not empty, not fully transparent,
    /// and nearer than the sprite camera's far plane, past which the game pushes sprites (z 200) to hide them.
    /// </summary>
    void Texts()
    {
        foreach (GameObject go in Engine.AllObjects())
        {
            var text = (SpriteText)go.GetComponent(typeof(SpriteText));
            if (text == null || !Shown(go) || text.IsHidden || text.Text == "" || text.Color.a <= 0 || go.transform.position.z >= 200) continue;
            m_out.WriteLine("  " + go.name + ": " + string.Join(" / ", text.Text.Split('\n').Select(l => l.Trim()).Where(l => l != "")));
        }
    }

    static bool Shown(GameObject go)
    {
        for (Transform t = go.transform; t != null; t = t.parent) if (!t.gameObject.active) return false;
        return true;
    }

    /// <summary>The clips playing now, with their loop flags and volumes.</summary>
    void Sounds()
    {
        foreach (GameObject go in Engine.AllObjects())
        {
            var source = (AudioSource)go.GetComponent(typeof(AudioSource));
            if (source == null || !source.isPlaying || !Shown(go)) continue;
            m_out.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0}{1} volume {2:F2}", source.clip.name, source.loop ? " loop" : "", source.volume));
        }
    }

    /// <summary>A weapon's ammo left and whether it is reloading or charging.</summary>
    static string Weapon(string arm, BelvevexWepBase w, string name, bool charging)
    {
        return string.Format(" {0} {1} ammo {2}{3}{4}", arm, name, w.GetMagAmmo(), w.IsReloading() ? " reloading" : "", charging ? " charging" : "");
    }

    GameObject m_placed;
    bool m_placing;

    static Type Script(string name)
    {
        return typeof(Title).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name) ?? typeof(GameObject).Assembly.GetType(name);
    }

    /// <summary>A new object with the named scripts and components, as the editor makes when they are dropped on an empty object.</summary>
    GameObject Place(string[] a, Transform parent)
    {
        if (!m_placing) { m_placing = true; Engine.BeginLoad(); }
        // "add [NAME] SCRIPT..." names the object when the first word is no script.
        int from = Script(a[1]) == null ? 2 : 1;
        var go = new GameObject(a[1]);
        if (parent != null) go.transform.parent = parent;
        else m_placed = go;
        for (int i = from; i < a.Length; i++)
        {
            Type type = Script(a[i]);
            if (type == null || !typeof(Component).IsAssignableFrom(type)) throw new ArgumentException("no script named " + a[i]);
            if (go.GetComponent(type) == null) go.AddComponent(type);
        }
        return go;
    }

    /// <summary>Sets an inspector field of the last placed object's scripts: numbers, true/false, text, x,y,z or the names of objects.</summary>
    void Set(string[] a)
    {
        foreach (Component c in m_placed.GetComponents(typeof(Component)))
        {
            System.Reflection.FieldInfo f = c.GetType().GetField(a[1]);
            if (f == null) continue;
            Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            var values = System.Array.CreateInstance(t, a.Length - 2);
            for (int i = 2; i < a.Length; i++) values.SetValue(Value(t, a[i]), i - 2);
            f.SetValue(c, f.FieldType.IsArray ? values : values.GetValue(0));
            return;
        }
        throw new ArgumentException("no field named " + a[1]);
    }

    static object Value(Type t, string text)
    {
        if (t == typeof(Vector3))
        {
            float[] v = text.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(v[0], v[1], v[2]);
        }
        if (t.IsEnum) return Enum.Parse(t, text);
        if (t.IsPrimitive || t == typeof(string)) return Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
        GameObject go = Engine.AllObjects().FirstOrDefault(o => o.name == text);
        if (go == null) throw new ArgumentException("no object named " + text);
        return t == typeof(GameObject) ? (object)go : go.GetComponent(t);
    }

    /// <summary>In a battle: its state and time, and where each machine stands with its HP and BP.</summary>
    void Status()
    {
        if (!BelvevexGame.Instance()) { m_out.WriteLine("  no battle"); return; }
        m_out.WriteLine("  state " + BelvevexGame.GetState() + ", time left " + BelvevexGame.GetTimeRemaining().ToString("F1", CultureInfo.InvariantCulture)
            + ", projectiles " + UnityEngine.Object.FindObjectsOfType(typeof(BelvevexProjBase)).Length);
        var machines = new System.Collections.Generic.List<GameObject> { BelvevexGame.GetPlayer() };
        machines.AddRange(BelvevexGame.GetEnemy());
        foreach (GameObject go in machines)
        {
            var otm = (BelvevexOTMController)go.GetComponent(typeof(BelvevexOTMController));
            if (otm.m_OTM == null) continue;
            m_out.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} at {1} HP {2:F0}/{3:F0} BP {4:F0}{5}", go.name, go.transform.position,
                otm.GetHP(), otm.GetMaxHP(), otm.GetBP(), otm.IsAlive() ? "" : " down"));
        }
        // Each weapon under its name in the game's texts: arm weapons at 32 on, SP weapons at 24 on.
        var player = (BelvevexPlayer)BelvevexGame.GetPlayer().GetComponent(typeof(BelvevexPlayer));
        string[] names = kySystemMessage.getSystemMessage();
        var left = (BelvevexWepBase)player.m_LeftWeapon.GetComponent(typeof(BelvevexWepBase));
        var right = (BelvevexWepBase)player.m_RightWeapon.GetComponent(typeof(BelvevexWepBase));
        var sp = (BelvevexWepBase)player.m_OTM.GetComponent(typeof(BelvevexWepSPBase));
        m_out.WriteLine("  weapons:" + Weapon("left", left, names[32 + (int)left.m_type], false) + ","
            + Weapon("right", right, names[32 + (int)right.m_type], false) + ","
            + Weapon("SP", sp, names[24 + (int)player.m_OTM.m_otmType], player.IsCharging()));
    }

    /// <summary>A point given as "x y" in screen pixels from the bottom left, or the centre of a named control.</summary>
    Vector2 Point(string[] a, int at)
    {
        float x;
        if (a.Length > at + 1 && float.TryParse(a[at], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
            return new Vector2(x, float.Parse(a[at + 1], CultureInfo.InvariantCulture));
        var t = Ui.Targets.FirstOrDefault(p => p.Key == a[at]);
        if (t.Value == null) throw new ArgumentException("no control named " + a[at]);
        Rect r = t.Value();
        return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
    }

    /// <summary>Runs one command; false once the host is to quit.</summary>
    public bool Run(string line)
    {
        string[] a = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0 || a[0].StartsWith("#")) return true;
        try
        {
            switch (a[0])
            {
                case "wait": Wait(float.Parse(a[1], CultureInfo.InvariantCulture)); break;
                case "tap":
                    Input.BeginTouch(0, Point(a, 1));
                    Wait(0.2f);
                    Input.EndTouch(0);
                    Frames(1);
                    break;
                case "hold": Input.BeginTouch(0, Point(a, 1)); Frames(1); break;
                case "release": Input.EndTouch(0); Frames(1); break;
                case "drag":
                {
                    Vector2 from = Point(a, 1), to = Point(a, a.Length > 4 ? 3 : 2);
                    Input.BeginTouch(0, from);
                    Frames(1);
                    for (int i = 1; i <= 10; i++) { Input.MoveTouch(0, from + (to - from) * (i / 10f)); Frames(1); }
                    Input.EndTouch(0);
                    Frames(1);
                    break;
                }
                case "key":
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true));
                    Frames(1);
                    break;
                case "axis": Input.SetAxis(a[1], float.Parse(a[2], CultureInfo.InvariantCulture)); break;
                case "type":
                    if (iPhoneKeyboard.current == null) m_out.WriteLine("no keyboard is open");
                    else { iPhoneKeyboard.current.text = line.Trim().Substring(4).Trim(); Frames(1); }
                    break;
                case "click":
                {
                    // "click LABEL" presses the first button of that label, "click LABEL N" the nth.
                    int nth = 1;
                    bool counted = a.Length > 2 && int.TryParse(a[a.Length - 1], out nth);
                    if (!counted) nth = 1;
                    GUI.ClickLabel(string.Join(" ", a, 1, a.Length - (counted ? 2 : 1)), nth);
                    Frames(1);
                    break;
                }
                case "gui": foreach (string d in GUI.Drawn) m_out.WriteLine("  " + d); break;
                case "controls": ListTargets(); break;
                case "status": Status(); break;
                case "texts": Texts(); break;
                case "sounds": Sounds(); break;
                case "add": Place(a, null); break;
                case "child": Place(a, m_placed.transform); break;
                case "set": Set(a); break;
                case "quit": return false;
                default: m_out.WriteLine("unknown command " + a[0]); break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is InvalidCastException)
        {
            m_out.WriteLine("bad command: " + e.Message);
        }
        return true;
    }

    public static void Main(string[] args)
    {
        var host = new Host(Console.Out);
        host.Start(args.Length > 0 ? args[0] : "Title");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!host.Run(line)) break;
        }
    }
}
