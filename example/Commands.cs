using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using PaperPlaneTools;

/// <summary>
/// The player's side of the host: each typed line becomes a tap, key, touch or wait, and a few
/// frames run after it so the game reacts.
/// </summary>
public static class Commands
{
	public const float stepAfterCommand = 0.1f;

	static readonly string[] usage = { "click Type.Method [args]", "key KeyCode", "steer x y", "wait seconds", "alert positive|negative",
		"pause", "resume", "deeplink url", "show Type", "quit" };

	/// <summary>Runs one command line; false once the host should stop.</summary>
	public static bool Run(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#")) return true;
		Console.WriteLine("> " + line);
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string[] args = words.Skip(1).ToArray();
		try {
			string form = usage.FirstOrDefault(u => u.Split(' ')[0] == words[0]);
			if (form == null) throw new ArgumentException("Unknown command " + words[0] + ". Commands: " + string.Join(", ", usage));
			if (args.Length < form.Split(' ').Count(w => !w.StartsWith("[")) - 1) throw new ArgumentException("Use " + form);
			switch (words[0]) {
			case "click": Click(args[0], args.Skip(1).ToArray()); break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), args[0], true);
				// An open alert is a native dialog over the game: it takes the back key, and no key reaches the game
				if (Alert.pending.Count == 0) Input.Tap(key);
				else if (key != KeyCode.Escape || !Alert.Cancel()) Console.WriteLine("An alert is open: answer it with alert positive|negative.");
				break;
			case "steer": InControl.InputManager.ActiveDevice.Direction.Vector = new Vector2(Number(args[0]), Number(args[1])); break;
			case "wait": Wait(Number(args[0])); break;
			case "alert":
				if (args[0] != "positive" && args[0] != "negative") throw new ArgumentException("Use " + form);
				if (!Alert.Press(args[0] == "positive")) Console.WriteLine("No alert is open.");
				break;
			case "pause":
			case "resume":
				paused = words[0] == "pause";
				EngineLoop.SendApplicationPause(paused);
				break;
			case "deeplink": Singleton<DeeplinkManager>.Instance.onDeeplink(args[0]); break;
			case "show": Show(FindType(args[0]) == null ? FindObject(args[0]).transform : Find(FindType(args[0])).transform, 0); break;
			case "quit": return false;
			}
			Wait(stepAfterCommand);
		}
		catch (Exception e) {
			PrintError(e);
		}
		return !Application.quitRequested;
	}

	/// <summary>
	/// Calls Type.Method on the scene's component of that type, or ObjectName.Method on the
	/// component of that object that has the method; public instance methods only, as a button's
	/// inspector event can call.
	/// </summary>
	static void Click(string target, string[] args)
	{
		int dot = target.LastIndexOf('.');
		if (dot < 0) throw new ArgumentException("Use click Type.Method [args]");
		string owner = target.Substring(0, dot), name = target.Substring(dot + 1);
		Type type = FindType(owner);
		Component component = null;
		if (type == null) {
			component = FindObject(owner).GetComponents<Component>().FirstOrDefault(c => Method(c.GetType(), name, args.Length) != null);
			if (component == null) throw new ArgumentException("No method " + name + " on " + owner);
			type = component.GetType();
		}
		MethodInfo method = Method(type, name, args.Length);
		if (method == null) throw new ArgumentException("No method " + name + " with " + args.Length + " arguments on " + type.Name);
		if (component == null) component = Find(type);
		object[] values = method.GetParameters().Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
		method.Invoke(component, values);
	}

	static MethodInfo Method(Type type, string name, int count)
	{
		return type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
			.FirstOrDefault(m => m.Name == name && m.GetParameters().Count(p => !p.IsOptional) <= count && m.GetParameters().Length >= count);
	}

	static object Convert(string arg, Type type)
	{
		if (type.IsEnum) return Enum.Parse(type, arg, true);
		// A button that hands over a scene object's component (e.g. a colour swatch's Image)
		if (typeof(Component).IsAssignableFrom(type)) return FindObject(arg).GetComponents<Component>().First(type.IsInstanceOfType);
		return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Set by the console host: frames run at the wall clock's pace, as on a device, so the game's
	/// own clocks (play time, countdowns, the background check) agree with them; tests run them at once.
	/// </summary>
	public static bool realTime;

	/// <summary>An app in the background gets no frames: while paused, a wait only lets the wall-clock time pass.</summary>
	static bool paused;

	public static void Wait(float seconds)
	{
		if (paused) {
			System.Threading.Thread.Sleep((int)(seconds * 1000f));
			return;
		}
		if (!realTime) {
			EngineLoop.Run(seconds);
			return;
		}
		const float frame = 1f / 30f;
		Stopwatch clock = Stopwatch.StartNew();
		for (float done = 0f; done < seconds - 1e-6f; done += frame) {
			EngineLoop.Run(Math.Min(frame, seconds - done));
			int ahead = (int)((done + frame) * 1000f - clock.ElapsedMilliseconds);
			if (ahead > 0) System.Threading.Thread.Sleep(ahead);
		}
	}

	static float Number(string arg)
	{
		return float.Parse(arg, CultureInfo.InvariantCulture);
	}

	static Type FindType(string name)
	{
		return new[] { typeof(GameManager).Assembly, typeof(GameObject).Assembly }
			.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name || t.FullName == name);
	}

	/// <summary>The scene's component of that type: an active one first, else any.</summary>
	public static Component Find(Type type)
	{
		Component[] found = All().SelectMany(t => t.gameObject.GetComponents<Component>()).Where(type.IsInstanceOfType).ToArray();
		Component component = found.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? found.FirstOrDefault();
		if (component == null) throw new ArgumentException("No " + type.Name + " in the scene");
		return component;
	}

	static GameObject FindObject(string name)
	{
		Transform[] found = All().Where(t => t.gameObject.name == name).ToArray();
		Transform named = found.FirstOrDefault(t => t.gameObject.activeInHierarchy) ?? found.FirstOrDefault();
		if (named == null) throw new ArgumentException("No type or object named " + name);
		return named.gameObject;
	}

	static IEnumerable<Transform> All()
	{
		return EngineLoop.roots.ToList().SelectMany(root => Tree(root.transform));
	}

	static IEnumerable<Transform> Tree(Transform t)
	{
		yield return t;
		foreach (Transform child in t)
			foreach (Transform below in Tree(child))
				yield return below;
	}

	/// <summary>Prints an object and its active, not slid-out children with what the player would see.</summary>
	static void Show(Transform t, int depth)
	{
		string line = new string(' ', depth * 2) + t.gameObject.name + (t.gameObject.activeSelf ? "" : " (hidden)");
		foreach (Component c in t.gameObject.GetComponents<Component>()) {
			if (c is Text text)
				line += " \"" + text.text + "\"" + Colour(text.color);
			else if (c is Image image)
				line += " [image " + (image.sprite ? image.sprite.name : "none") + Colour(image.color) +
					(image.fillAmount < 1f ? " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "") + "]";
			else if (c is SpriteRenderer renderer)
				line += " [sprite " + (renderer.sprite ? renderer.sprite.name : "none") + Colour(renderer.color) + "]";
			else if (c is Animator animator)
				line += " <Animator " + animator.currentState + ">";
			else if (c is Rigidbody2D body)
				line += " <Rigidbody2D at " + (Vector2)t.position + " velocity " + body.velocity + ">";
			else if (c is CircleCollider2D circle)
				line += " <CircleCollider2D radius " + circle.radius.ToString("0.0#", CultureInfo.InvariantCulture) + ">";
			else if (!(c is Transform))
				line += " <" + c.GetType().Name + ">";
		}
		if (!t.localScale.Equals(Vector3.one)) line += " scale " + t.localScale;
		if (!t.eulerAngles.Equals(Vector3.zero)) line += " rotation " + t.eulerAngles;
		Console.WriteLine(line);
		foreach (Transform child in t)
			if (child.gameObject.activeSelf && !(child.GetComponent<Panel>() is Panel panel && !panel.isVisible)) Show(child, depth + 1);
	}

	static string Colour(Color c)
	{
		if (c == Color.white) return "";
		return " #" + string.Concat(new[] { c.r, c.g, c.b, c.a }.Select(v => ((int)Math.Round(Math.Clamp(v, 0f, 1f) * 255)).ToString("X2")));
	}

	static void PrintError(Exception e)
	{
		while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
		// The innermost frame in the game's or the stand-ins' code
		StackFrame frame = new StackTrace(e, true).GetFrames().FirstOrDefault(f => f.GetMethod()?.DeclaringType != null &&
			new[] { typeof(GameManager).Assembly, typeof(GameObject).Assembly }.Contains(f.GetMethod().DeclaringType.Assembly));
		string at = frame == null ? "" : " (at " + frame.GetMethod().DeclaringType.Name + "." + frame.GetMethod().Name +
			(frame.GetFileName() == null ? "" : " " + System.IO.Path.GetFileName(frame.GetFileName()) + ":" + frame.GetFileLineNumber()) + ")";
		Console.WriteLine("[Error] " + e.GetType().Name + ": " + e.Message + at);
	}
}
