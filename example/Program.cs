// The start: `dotnet run --project example` starts the game at scene 0, `-- classic` the classic round, `-- coins`
// the coin run (last scene). It reads one command a line from standard input and, after each, prints what was
// logged and what is on the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Play
{
	public static string Start(string start)
	{
		Engine.Reset();
		Scenes.Build(start);
		Engine.Start(start == "coins" ? Application.levelCount - 1 : 0);
		return Frames(1);
	}

	public static string Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		switch (words.FirstOrDefault())
		{
			case "wait":
				return Frames((int)Number(1));
			case "click" when words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out _):
				Engine.Click(Number(1), Number(2));
				return Frames(2);
			case "click":
				string name = line.Trim().Substring(5).Trim();
				GUIRecord button = Engine.screen.FirstOrDefault(r => r.kind == "button" && Name(r) == name);
				if (button == null) return $"no button \"{name}\" on the screen\n";
				Engine.Click(button.rect.center.x, button.rect.center.y);
				return Frames(2);
			case "touch":
				int frames = words.Length > 3 ? (int)Number(3) : 1;
				Engine.Touch(Number(1), Number(2), frames);
				return Frames(frames);
			case "rightclick":
				Engine.RightClick();
				return Frames(1);
			case "key":
				if (!Enum.TryParse(words[1], out KeyCode key)) return $"no key {words[1]}\n";
				Engine.Key(key);
				return Frames(2);
			case "focus":
				Engine.Focus();
				return Frames(1);
			case "gizmos":
				return string.Concat(Engine.DrawGizmos().Select(g => "gizmo " + g + "\n"));
			case "quit":
				Application.Quit();
				return Frames(0);
			default:
				return "commands: wait N, click TEXT, click X Y, touch X Y [N], rightclick, key NAME, focus, gizmos, quit\n";
		}
	}

	static string Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
		return Report();
	}

	// A button is named by its text, else its style, else the texture drawn at its place.
	public static string Name(GUIRecord button) =>
		button.text != "" ? button.text.Replace("\n", " ")
		: button.style != "button" ? button.style
		: button.texture ?? Engine.screen.LastOrDefault(r => r.kind == "texture" && Same(r.rect, button.rect))?.texture ?? "?";

	static bool Same(Rect a, Rect b) => Math.Abs(a.x - b.x) < 0.5f && Math.Abs(a.y - b.y) < 0.5f && Math.Abs(a.width - b.width) < 0.5f && Math.Abs(a.height - b.height) < 0.5f;

	public static string Report()
	{
		StringBuilder text = new StringBuilder();
		foreach (string line in Engine.log) text.AppendLine("log: " + line);
		Engine.log.Clear();
		text.AppendLine($"-- scene {Application.loadedLevel}, {Time.time:0.00} s{(Engine.quit ? ", quit" : "")} --");
		List<GUIRecord> labels = new List<GUIRecord>();
		foreach (GUIRecord r in Engine.screen)
		{
			// Outlined text is drawn five times, a pixel apart, and often under a button of the same text: it is printed once.
			if (r.kind == "label" && labels.Concat(Engine.screen.Where(b => b.kind == "button")).Any(l => l.text == r.text && Math.Abs(l.rect.x - r.rect.x) <= 2 && Math.Abs(l.rect.y - r.rect.y) <= 2)) continue;
			if (r.kind == "label") labels.Add(r);
			if (r.kind == "texture" && Engine.screen.Any(b => b.kind == "button" && Same(b.rect, r.rect))) continue;
			string what = r.kind == "label" ? $"\"{r.text.Replace("\n", " ")}\"" : r.kind == "button" ? $"[{Name(r)}]" : r.texture ?? "(none)";
			text.AppendLine($"{r.kind} {what} at {r.rect}{(r.enabled || r.kind != "button" ? "" : " disabled")}");
		}
		foreach (Rigidbody body in Engine.Active<Rigidbody>())
			text.AppendLine($"body {body.name}{(body.GetComponent<Renderer>() is Renderer r ? " in " + r.material.name : "")} at {body.transform.position}{(body.velocity.magnitude > 0 ? " moving" : "")}");
		return text.ToString();
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		Console.Write(Play.Start(args.FirstOrDefault()));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			try { Console.Write(Play.Command(line)); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.Write(Play.Command("")); }
		}
	}
}
