// The start, host's part: plays a scene (first argument, minimalism when none) a line of standard input at a time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Turns text commands into the static Input state and steps Engine one frame at a time. It writes
/// "+ name" or "- name" for objects that came or went, each label in quotes when the drawn labels
/// change, and "quit".
/// </summary>
public class Host {
	readonly TextWriter output;
	/// <summary>
	/// Holds the labels last written, so Frame writes them again only when Engine.Labels differs
	/// from this list.
	/// </summary>
	List<string> labels = new List<string>();

	public Host(string scene, TextWriter output) {
		this.output = output;
		Scenes.Build(scene);
	}

	static void Main(string[] args) {
		Host host = new Host(args.Length > 0 ? args[0] : "minimalism", Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null && host.Play(line)) {
		}
	}

	// "move NAME X Y Z", "show", or a frame with what it names held ("Fire1", "Escape", "Horizontal=V"), "*N" for N frames;
	// false once the game has quit
	public bool Play(string line) {
		// Empty entries are dropped, so doubled spaces make no empty words; a blank line gives no
		// words and plays one frame with nothing held.
		List<string> words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
		// Only exactly five words count as a move, so "move Player 1 2" falls through and is
		// played as a frame of held names.
		if (words.Count == 5 && words[0] == "move") {
			// When names repeat, only the first match in Engine.Objects order moves.
			GameObject found = Engine.Objects.FirstOrDefault(o => o.name == words[1]);
			if (found == null) output.WriteLine("no " + words[1]);
			else found.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
			return true;
		}
		if (line.Trim() == "show") {
			Show();
			return true;
		}
		int frames = 1;
		// A trailing "*3" plays the same held input for three frames; "*0" or a negative count
		// plays none, and a non-number after "*" makes int.Parse throw.
		if (words.Count > 0 && words[words.Count - 1].StartsWith("*")) {
			frames = int.Parse(words[words.Count - 1].Substring(1));
			words.RemoveAt(words.Count - 1);
		}
		// Input is rebuilt for every line, so nothing held carries over to the next command.
		Input.axes.Clear();
		Input.buttons.Clear();
		Input.keys.Clear();
		foreach (string word in words) {
			string[] axis = word.Split('=');
			KeyCode key;
			// Two parts make an axis, so "Horizontal=0.5" sets Horizontal to 0.5. Otherwise a word
			// that parses as a KeyCode goes to keys and anything else is a button: "Escape" is a
			// key and "Fire1" is a button.
			if (axis.Length == 2) Input.axes[axis[0]] = Number(axis[1]);
			else if (Enum.TryParse(word, out key)) Input.keys.Add(key);
			else Input.buttons.Add(word);
		}
		for (int i = 0; i < frames; i++) {
			if (!Frame()) return false;
		}
		return true;
	}

	bool Frame() {
		List<GameObject> before = Engine.Objects.ToList();
		Engine.Frame();
		foreach (GameObject o in Engine.Objects.Except(before)) output.WriteLine("+ " + o.name);
		foreach (GameObject o in before.Except(Engine.Objects)) output.WriteLine("- " + o.name);
		if (!Engine.Labels.SequenceEqual(labels)) {
			labels = Engine.Labels.ToList();
			foreach (string label in labels) output.WriteLine("\"" + label + "\"");
		}
		if (Application.quitRequested) output.WriteLine("quit");
		return !Application.quitRequested;
	}

	void Show() {
		foreach (GameObject o in Engine.Objects) {
			Vector3 p = o.transform.position;
			string line = o.name + " " + Text(p.x) + " " + Text(p.y) + " " + Text(p.z);
			Light light = o.GetComponent<Light>();
			Renderer renderer = o.GetComponent<Renderer>();
			if (light != null) line += " intensity " + Text(light.intensity);
			if (renderer != null && renderer.material.mainTexture != null) line += " texture " + renderer.material.mainTexture.name;
			output.WriteLine(line);
		}
		Color ambient = RenderSettings.ambientLight;
		output.WriteLine("ambient " + Text(ambient.r) + " " + Text(ambient.g) + " " + Text(ambient.b));
		output.WriteLine("cursor " + (Screen.showCursor ? "shown" : "hidden"));
	}

	static float Number(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static string Text(float number) {
		// Gives at most two decimals and drops trailing zeros: 2 gives "2", 1.5 gives "1.5" and
		// 1/3 gives "0.33".
		return number.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
