// The start: does the Unity player's part on the stand-in in stubs/. It opens level 0 as the player
// does, then turns each typed line into frames, a tap or call, a touch, a level load, or an editor
// action, writing what the scripts print.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

Scenes.Register();
Engine.Load(0);
for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
	Commands.Run(line);

public static class Commands {
	const string Usage = "commands: wait S | call PATH METHOD [ARGS] | touch H V | load N | add PATH COMPONENT | show PATH | select PATH | quit";

	public static void Run(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.Length == 0 ? "" : w[0]) {
				case "wait":
					for (int i = (int)Math.Round(Number(w[1]) * 60); i > 0; i--) Engine.Step(1 / 60f);
					break;
				case "call":
					Call(At(w[1]), w[2], w.Skip(3).ToArray());
					break;
				case "touch":
					CNAbstractController stick = At("CNJoystickMovement").GetComponent<CNAbstractController>();
					stick.SetAxis("Horizontal", Number(w[1]));
					stick.SetAxis("Vertical", Number(w[2]));
					break;
				case "load":
					Application.LoadLevel(int.Parse(w[1]));
					break;
				case "add":
					(Engine.Find(w[1], true) ?? new GameObject(w[1])).AddComponent(typeof(Game).Assembly.GetType(w[2], true));
					break;
				case "show":
					Show(At(w[1]));
					break;
				case "select":
					At(w[1]).SendMessage("OnDrawGizmosSelected");
					break;
				default:
					Console.WriteLine(Usage);
					break;
			}
		} catch (Exception e) {
			Console.WriteLine("error: " + (e.InnerException ?? e).Message);
		}
		Engine.EndFrame();
		Debug.Flush();
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>The object at the path, shown or hidden, as the inspector links it.</summary>
	static GameObject At(string path) {
		return Engine.Find(path, true) ?? throw new ArgumentException("no object at " + path);
	}

	/// <summary>
	/// A button's or another object's call: the method of the first component that has it, else of
	/// the object itself (SetActive); a component parameter is given by the path of its object.
	/// </summary>
	static void Call(GameObject g, string method, string[] args) {
		object target = g.GetComponents<Component>().FirstOrDefault(c => c.GetType().GetMethod(method) != null) ?? (object)g;
		MethodInfo m = target.GetType().GetMethod(method) ?? throw new ArgumentException("no method " + method + " on " + g.name);
		ParameterInfo[] p = m.GetParameters();
		if (p.Length != args.Length) throw new ArgumentException(method + " takes " + p.Length + " values");
		m.Invoke(target, p.Select((x, i) => typeof(Component).IsAssignableFrom(x.ParameterType)
			? At(args[i]).GetComponent(x.ParameterType) : Convert.ChangeType(args[i], x.ParameterType, CultureInfo.InvariantCulture)).ToArray());
	}

	/// <summary>The object's state and position, and each component's public fields and properties.</summary>
	static void Show(GameObject g) {
		Console.WriteLine(g.name + (g.activeSelf ? " active" : " inactive") + " at " + g.transform.position + " turned " + g.transform.localEulerAngles);
		foreach (Component c in g.GetComponents<Component>()) {
			var members = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
				.Where(m => (m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0) && !m.DeclaringType.IsAssignableFrom(typeof(MonoBehaviour)))
				.Select(m => m.Name + "=" + Text(m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c)));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", members));
		}
	}

	static string Text(object value) { return value is Array a ? "[" + string.Join(", ", a.Cast<object>()) + "]" : value + ""; }
}
