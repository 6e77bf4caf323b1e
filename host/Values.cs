// The host's value forms: types by name, public members by reflection, text to values and back.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Values
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	// The game's scripts first, then the stand-in engine.
	static readonly Assembly[] Assemblies = { typeof(Connector).Assembly, typeof(GameObject).Assembly };

	/// <summary>A type by short name (MainMen, Camera) or full name (UnityEngine.Random); null if none.</summary>
	public static Type FindType(string name)
	{
		return Assemblies.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.IsVisible && (t.Name == name || t.FullName == name));
	}

	/// <summary>The public field or property (static or instance) of that name, the most derived first.</summary>
	public static MemberInfo Member(Type type, string name, bool isStatic)
	{
		var flags = BindingFlags.Public | BindingFlags.DeclaredOnly | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
		for (Type t = type; t != null; t = t.BaseType)
		{
			if (t.GetField(name, flags) is FieldInfo field) return field;
			if (t.GetProperties(flags).FirstOrDefault(x => x.Name == name && x.GetIndexParameters().Length == 0) is PropertyInfo property) return property;
		}
		throw new Exception($"no public {(isStatic ? "static " : "")}member {type.Name}.{name}");
	}

	public static Type TypeOf(MemberInfo m) => m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;

	public static object Get(MemberInfo m, object target) => m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target);

	public static void Set(MemberInfo m, object target, object value)
	{
		if (m is FieldInfo f) f.SetValue(target, value);
		else ((PropertyInfo)m).SetValue(target, value);
	}

	public static Type ElementType(Type t) => t.IsArray ? t.GetElementType() : t.IsGenericType ? t.GetGenericArguments()[0] : typeof(object);

	/// <summary>"Name[3]" gives (Name, 3); "Name" gives (Name, -1).</summary>
	public static (string, int) SplitIndex(string s)
	{
		int b = s.IndexOf('[');
		return b < 0 ? (s, -1) : (s.Substring(0, b), int.Parse(s.Substring(b + 1, s.IndexOf(']') - b - 1), Inv));
	}

	public static bool IsNumber(string s) => float.TryParse(s, NumberStyles.Float, Inv, out _);

	/// <summary>
	/// Text to a value of type t: numbers, true/false, words, enum names, x,y[,z] vectors (x,y,z Euler
	/// angles for a Quaternion, x,y,w,h for a Rect, r,g,b[,a] for a Color), @NAME (the object, its
	/// component or its transform), tex:NAME and clip:NAME placeholders, a|b|c arrays, null.
	/// For t = object (SendMessage's value) the text's own form decides.
	/// </summary>
	public static object Convert(string s, Type t, Func<string, GameObject> find)
	{
		if (t == typeof(string)) return s;
		if (s == "null" && !t.IsValueType) return null;
		if (t.IsArray || (t.IsGenericType && typeof(IList).IsAssignableFrom(t)))
		{
			string[] parts = s.Length == 0 ? new string[0] : s.Split('|');
			Type e = ElementType(t);
			Array array = Array.CreateInstance(e, parts.Length);
			for (int i = 0; i < parts.Length; i++) array.SetValue(Convert(parts[i], e, find), i);
			return t.IsArray ? array : Activator.CreateInstance(t, array);
		}
		if (s.StartsWith("@"))
		{
			GameObject go = find(s.Substring(1));
			if (t.IsAssignableFrom(typeof(GameObject))) return go;
			Component c = typeof(Component).IsAssignableFrom(t) ? go.GetComponent(t) : null;
			if (c == null) throw new Exception($"{go.name} has no {t.Name}");
			return c;
		}
		if (s.StartsWith("tex:")) return new Texture2D(s.Substring(4));
		if (s.StartsWith("clip:") && typeof(AnimationClip).IsAssignableFrom(t))
			return new AnimationClip { name = s.Substring(5) };
		if (s.StartsWith("clip:")) return new AudioClip { name = s.Substring(5) };
		if (t.IsEnum) return Enum.Parse(t, s, true);
		if (t == typeof(bool)) return bool.Parse(s);
		if (t.IsPrimitive) return System.Convert.ChangeType(s, t, Inv);
		if (t == typeof(object))
		{
			if (s == "true" || s == "false") return s == "true";
			if (int.TryParse(s, NumberStyles.Integer, Inv, out int i)) return i;
			if (IsNumber(s)) return float.Parse(s, Inv);
			string[] parts = s.Split(',');
			if ((parts.Length == 2 || parts.Length == 3) && parts.All(IsNumber))
				return Convert(s, parts.Length == 2 ? typeof(Vector2) : typeof(Vector3), find);
			return s;
		}
		float[] n = s.Split(',').Select(x => float.Parse(x, Inv)).ToArray();
		if (t == typeof(Vector2)) return new Vector2(n[0], n[1]);
		if (t == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
		if (t == typeof(Quaternion)) return Quaternion.Euler(n[0], n[1], n[2]);
		if (t == typeof(Rect)) return new Rect(n[0], n[1], n[2], n[3]);
		if (t == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
		throw new Exception($"cannot make a {t.Name} from \"{s}\"");
	}

	/// <summary>
	/// A value as the host prints it: numbers in the invariant culture, true/false, a GameObject as its
	/// position and active flag, another engine object by name, a list as a|b|c.
	/// </summary>
	public static string Format(object v)
	{
		switch (v)
		{
			case null: return "null";
			case string s: return s;
			case bool b: return b ? "true" : "false";
			case GameObject go: return go == null ? "null" : go.transform.position.ToString() + (go.activeSelf ? " active" : " inactive");
			case UnityEngine.Object o: return o == null ? "null" : o.name;
			case IConvertible c: return c.ToString(Inv);
			case IEnumerable e: return string.Join("|", e.Cast<object>().Select(Format));
			default: return v.ToString();
		}
	}
}
