// The example host: it does the Unity engine's part for the game's scripts on the stand-in engine.
// It plays a scene script (one command a line, see design.md, "The host"): builds scenes, runs
// frames, delivers the player's input and prints the log, what the GUI draws and the values asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
	// Host [--prefs FILE] [SCRIPT]: plays SCRIPT, or standard input when none is given.
	static int Main(string[] args)
	{
		string prefs = null, file = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
			else if (file == null && !args[i].StartsWith("--")) file = args[i];
			else { Console.Error.WriteLine("usage: Host [--prefs FILE] [SCRIPT]"); return 2; }
		}
		if (file != null && !File.Exists(file)) { Console.Error.WriteLine("Host: no such file " + file); return 2; }
		Console.OutputEncoding = Encoding.UTF8;
		ScenePlayer.Echo = true;
		ScenePlayer.Run(file == null ? Console.In.ReadToEnd() : File.ReadAllText(file), prefs);
		return 0;
	}
}

/// <summary>Plays a scene script on the stand-in engine; the program and the tests both use it.</summary>
public class ScenePlayer
{
	/// <summary>Also write each output line to Console.Out as it happens (the program sets it).</summary>
	public static bool Echo;

	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	readonly StringBuilder output = new StringBuilder();
	// The objects this script made, by name (scene objects and prefabs); found before GameObject.Find.
	readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	readonly HashSet<GameObject> prefabs = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
	int lineNo;

	/// <summary>
	/// Resets the engine, plays scriptText and returns every line it printed (the log included).
	/// With prefsFile, PlayerPrefs are loaded from it first (when it exists) and saved to it at the end.
	/// </summary>
	public static string Run(string scriptText, string prefsFile = null)
	{
		var player = new ScenePlayer();
		Action<string> before = Engine.Log;
		Engine.Reset();
		Engine.Log = player.Write;
		try
		{
			if (prefsFile != null && File.Exists(prefsFile)) PlayerPrefs.LoadFile(prefsFile);
			player.Play(scriptText);
			if (prefsFile != null) PlayerPrefs.SaveFile(prefsFile);
		}
		finally { Engine.Log = before; }
		return player.output.ToString();
	}

	void Write(string line)
	{
		output.Append(line).Append('\n');
		if (Echo) Console.Out.WriteLine(line);
	}

	void Play(string text)
	{
		string[] lines = text.Replace("\r", "").Split('\n');
		var script = lines.Select((l, i) => (No: i + 1, Words: Split(l))).Where(l => l.Words.Count > 0).ToList();
		for (int i = 0; i < script.Count; i++)
		{
			var line = script[i];
			if (line.Words[0] != "scene")
			{
				if (!Exec(line)) return;
				continue;
			}
			// The lines up to "end" are kept and played again each time the scene loads.
			int end = script.FindIndex(i, l => l.Words[0] == "end");
			if (line.Words.Count < 2 || end < 0) { Write($"[host] line {line.No}: expected scene NAME ... end"); return; }
			var body = script.GetRange(i + 1, end - i - 1);
			Engine.RegisterScene(line.Words[1], () => { foreach (var b in body) Exec(b); });
			i = end;
		}
	}

	// Words split on spaces; "double quotes" keep spaces (and are dropped); # starts a comment.
	static List<string> Split(string line)
	{
		var words = new List<string>();
		var word = new StringBuilder();
		bool quoted = false, any = false;
		foreach (char c in line)
		{
			if (c == '"') { quoted = !quoted; any = true; }
			else if (!quoted && c == '#') break;
			else if (quoted || !char.IsWhiteSpace(c)) { word.Append(c); any = true; }
			else if (any) { words.Add(word.ToString()); word.Clear(); any = false; }
		}
		if (any) words.Add(word.ToString());
		return words;
	}

	// Runs one command; false when the script is to stop (quit, or the game asked to quit).
	bool Exec((int No, List<string> Words) line)
	{
		lineNo = line.No;
		try { return Command(line.Words[0], line.Words.Skip(1).ToArray()); }
		catch (Exception e) { Error(line.Words[0], e); return true; }
	}

	void Error(string what, Exception e)
	{
		while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
		Write($"[host] line {lineNo}: " + (e is IndexOutOfRangeException ? "missing argument for " + what : what + ": " + e.Message));
	}

	bool Command(string command, string[] a)
	{
		switch (command)
		{
			case "load": Engine.LoadNow(a[0]); break;
			case "object": MakeObject(false, a); break;
			case "prefab": MakeObject(true, a); break;
			case "add": AddComponent(a); break;
			case "frames":
				for (int n = int.Parse(a[0], Inv); n > 0; n--)
				{
					Engine.Frame();
					if (Engine.QuitRequested) return false;
				}
				break;
			case "dt": Engine.Step = float.Parse(a[0], Inv); break;
			case "screen": Screen.width = int.Parse(a[0], Inv); Screen.height = int.Parse(a[1], Inv); break;
			case "key": Engine.KeyDown(Key(a[0])); break;
			case "hold": Engine.Hold(Key(a[0])); break;
			case "release": Engine.Release(Key(a[0])); break;
			case "touch":
				var phase = a.Length > 2 ? (TouchPhase)Enum.Parse(typeof(TouchPhase), a[2], true) : TouchPhase.Began;
				Engine.Touch((Vector2)Value(a[0] + "," + a[1], typeof(Vector2)), phase);
				break;
			case "accel": Engine.Accel = (Vector3)Value(a[0], typeof(Vector3)); break;
			case "click": Click(a); break;
			case "gui": Gui(); break;
			case "print": Print(a[0]); break;
			case "set": Set(string.Join(" ", a)); break;
			case "call": Call(a); break;
			case "send":
				if (a.Length > 2) Find(a[0]).SendMessage(a[1], Value(a[2], typeof(object)));
				else Find(a[0]).SendMessage(a[1]);
				break;
			case "quit": return false;
			default: throw new Exception("unknown command");
		}
		return true;
	}

	object Value(string text, Type type) => Values.Convert(text, type, Find);

	// The script's own object of that name (made in this scene, or a prefab), else GameObject.Find.
	GameObject Find(string name)
	{
		if (objects.TryGetValue(name, out GameObject go) && go != null) return go;
		go = GameObject.Find(name);
		return go != null ? go : throw new Exception("no object " + name);
	}

	// object/prefab NAME [tag=T] [layer=N] [pos=x,y,z] [rot=x,y,z] [parent=P] [inactive].
	// pos and rot are in the world; a child of a prefab is part of that prefab.
	void MakeObject(bool prefab, string[] a)
	{
		var options = new Dictionary<string, string>();
		foreach (string o in a.Skip(1))
		{
			string[] kv = o.Split('=', 2);
			if (!new[] { "tag", "layer", "pos", "rot", "parent", "inactive" }.Contains(kv[0])) throw new Exception("unknown option " + o);
			options[kv[0]] = kv.Length > 1 ? kv[1] : "";
		}
		GameObject parent = options.TryGetValue("parent", out string p) ? Find(p) : null;
		prefab |= parent != null && prefabs.Contains(parent);
		GameObject go = prefab ? Engine.NewPrefab(a[0]) : new GameObject(a[0]);
		if (prefab) prefabs.Add(go);
		objects[a[0]] = go;
		if (parent != null) go.transform.parent = parent.transform;
		if (options.TryGetValue("tag", out string tag)) go.tag = tag;
		if (options.TryGetValue("layer", out string layer)) go.layer = int.Parse(layer, Inv);
		if (options.TryGetValue("pos", out string pos)) go.transform.position = (Vector3)Value(pos, typeof(Vector3));
		if (options.TryGetValue("rot", out string rot)) go.transform.rotation = (Quaternion)Value(rot, typeof(Quaternion));
		if (options.ContainsKey("inactive")) go.SetActive(false);
	}

	// add NAME TYPE [Field=value ...]: the fields are set before the component's Awake.
	void AddComponent(string[] a)
	{
		Type type = Values.FindType(a[1]) ?? throw new Exception("no type " + a[1]);
		Engine.Add(Find(a[0]), type, c =>
		{
			foreach (string field in a.Skip(2))
			{
				try { Assign(c.GetType(), c, field); }
				catch (Exception e) { Error(a[1] + "." + field, e); }
			}
		});
	}

	// NAME=VALUE or NAME[i]=VALUE on target (null for a static member of type).
	void Assign(Type type, object target, string text)
	{
		string[] kv = text.Split('=', 2);
		if (kv.Length < 2) throw new Exception("expected NAME=VALUE");
		(string name, int index) = Values.SplitIndex(kv[0]);
		MemberInfo m = Values.Member(type, name, target == null);
		if (index < 0) Values.Set(m, target, Value(kv[1], Values.TypeOf(m)));
		else ((IList)Values.Get(m, target))[index] = Value(kv[1], Values.ElementType(Values.TypeOf(m)));
	}

	// TARGET: Type.Member[i], NAME.Type.Member[i] or NAME. Gives the type, the instance (null for a
	// static member) and the member; for NAME alone the object and no member.
	(Type, object, string) Target(string target)
	{
		string[] parts = target.Split('.');
		int n = parts.Length;
		if (n >= 2 && Values.FindType(string.Join(".", parts, 0, n - 1)) is Type staticType)
			return (staticType, null, parts[n - 1]);
		for (int k = 1; k <= n - 2; k++)
		{
			Type type = Values.FindType(string.Join(".", parts, k, n - 1 - k));
			if (type == null) continue;
			GameObject go = Find(string.Join(".", parts, 0, k));
			if (type == typeof(GameObject)) return (type, go, parts[n - 1]);
			Component c = go.GetComponent(type);
			return c != null ? (c.GetType(), c, parts[n - 1]) : throw new Exception($"{go.name} has no {type.Name}");
		}
		return (null, Find(target), null);
	}

	void Print(string target)
	{
		(Type type, object instance, string member) = Target(target);
		object value = instance;
		if (member != null)
		{
			(string name, int index) = Values.SplitIndex(member);
			value = Values.Get(Values.Member(type, name, instance == null), instance);
			if (index >= 0) value = ((IList)value)[index];
		}
		Write(target + " = " + Values.Format(value));
	}

	void Set(string text)
	{
		string[] kv = text.Split('=', 2);
		(Type type, object instance, string member) = Target(kv[0]);
		if (member == null || kv.Length < 2) throw new Exception("expected set Type.Member=VALUE or NAME.Type.Member=VALUE");
		Assign(type, instance, member + "=" + kv[1]);
	}

	// call Type.Method [args]: a public static overload that takes those args (optional ones may be left
	// out), preferring one whose int parameters get the whole numbers (Random.Range 0 10 is the int one).
	void Call(string[] a)
	{
		int dot = a[0].LastIndexOf('.');
		Type type = (dot > 0 ? Values.FindType(a[0].Substring(0, dot)) : null) ?? throw new Exception("no type");
		string[] args = a.Skip(1).ToArray();
		var methods = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
			.Where(m => m.Name == a[0].Substring(dot + 1) && !m.IsGenericMethodDefinition)
			.Select(m => (Method: m, Params: m.GetParameters()))
			.Where(m => m.Params.Length >= args.Length && m.Params.Skip(args.Length).All(p => p.IsOptional))
			.OrderBy(m => args.Where((x, i) => int.TryParse(x, NumberStyles.Integer, Inv, out _) != (m.Params[i].ParameterType == typeof(int))).Count());
		foreach (var (method, ps) in methods)
		{
			object[] values;
			try { values = ps.Select((p, i) => i < args.Length ? Value(args[i], p.ParameterType) : p.DefaultValue).ToArray(); }
			catch (Exception) { continue; }
			object result = method.Invoke(null, values);
			if (method.ReturnType != typeof(void)) Write(a[0] + " = " + Values.Format(result));
			return;
		}
		throw new Exception($"no public static method taking {args.Length} argument(s) like those");
	}

	// click TEXT: the centre of the last-drawn button with that text; click X Y: that point.
	void Click(string[] a)
	{
		if (a.Length == 2 && Values.IsNumber(a[0]) && Values.IsNumber(a[1]))
		{
			Engine.Click(new Vector2(float.Parse(a[0], Inv), float.Parse(a[1], Inv)));
			return;
		}
		string text = string.Join(" ", a);
		var button = Engine.Drawn?.LastOrDefault(d => d.Kind == "button" && d.Text == text);
		if (button == null) Write($"[host] no button \"{text}\"");
		else Engine.Click(new Vector2(button.Rect.x + button.Rect.width / 2, button.Rect.y + button.Rect.height / 2));
	}

	// gui: the last frame's list, as button "TEXT" x,y wxh / label "TEXT" ... / texture NAME ...
	void Gui()
	{
		foreach (var d in Engine.Drawn)
		{
			string rect = $"{Round(d.Rect.x)},{Round(d.Rect.y)} {Round(d.Rect.width)}x{Round(d.Rect.height)}";
			Write(d.Kind == "texture" ? $"texture {d.Text} {rect}" : $"{d.Kind} \"{d.Text}\" {rect}");
		}
	}

	static string Round(float v) => ((int)MathF.Round(v, MidpointRounding.AwayFromZero)).ToString(Inv);

	// A key by its KeyCode name, ignoring case; a single digit is the top-row key (Alpha1).
	static KeyCode Key(string k)
	{
		if (k.Length == 1 && char.IsDigit(k[0])) k = "Alpha" + k;
		if (char.IsDigit(k[0]) || !Enum.TryParse(k, true, out KeyCode code) || !Enum.IsDefined(code)) throw new Exception("no key " + k);
		return code;
	}
}
