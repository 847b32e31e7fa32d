using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The stand-in's level, time and PlayerPrefs are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the host's levels and drives them with the typed commands the start takes, reading back
/// what the scripts did.
/// </summary>
public abstract class Play {
	readonly StringWriter output = new StringWriter();

	protected Play() {
		Console.SetOut(output);
		Scenes.Register();
		Time.timeScale = 1;
	}

	/// <summary>Opens a level as the start does, with the saved exp and health the test needs.</summary>
	protected void Open(int level, int exp = 1, int hp = 405) {
		PlayerPrefs.SetInt("currentExp", exp);
		PlayerPrefs.SetInt("hp", hp);
		Engine.Load(level);
		Debug.Flush();
	}

	protected void Do(params string[] lines) {
		foreach (string line in lines) Commands.Run(line);
		Assert.DoesNotContain("Exception", Printed);
		Assert.DoesNotContain("error:", Printed);
	}

	protected string Printed { get { return output.ToString(); } }
	protected int Count(string text) { return Regex.Matches(Printed, Regex.Escape(text)).Count; }
	protected static GameObject At(string path) { return Engine.Find(path, true); }
	protected static T Get<T>(string path) { return At(path).GetComponent<T>(); }
	protected static void Put(string path, float x, float y, float z) { At(path).transform.position = new Vector3(x, y, z); }
}
