// The host's part of the example: what Unity's player does with a person at the screen. It reads
// typed commands, one a line, and steps the engine stand-in's frames at its fixed rate.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Runs one command: tap NAME, drag NAME DY, key KEYCODE, wait SECONDS, show NAME, send NAME METHOD.
	/// </summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
		case "":
			break;
		case "tap":
			Drag(arg, 0);
			break;
		case "drag":
			int space = arg.LastIndexOf(' ');
			Drag(arg.Substring(0, Math.Max(space, 0)), space < 0 ? 0 : float.Parse(arg.Substring(space + 1)));
			break;
		case "key":
			KeyCode key;
			if (!Enum.TryParse(arg, out key))
				Console.WriteLine("no key " + arg);
			else
			{
				Engine.Key(key);
				Engine.Step();
			}
			break;
		case "wait":
			Engine.Wait(float.Parse(arg));
			break;
		case "show":
			Show(arg);
			break;
		case "send":
			space = arg.LastIndexOf(' ');
			GameObject target = space < 0 ? null : GameObject.Find(arg.Substring(0, space));
			if (target == null)
				Console.WriteLine("nothing named " + arg);
			else
				target.SendMessage(arg.Substring(space + 1));
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// Presses the mouse on the object's spot on screen, moves it dy world units up, releases it.
	/// </summary>
	static void Drag(string name, float dy)
	{
		GameObject go = GameObject.Find(name);
		Camera cam = Camera.main;
		Vector3 p = go == null || cam == null ? new Vector3(-1, -1, 0) : cam.WorldToScreenPoint(go.transform.position);
		if (p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height || p.z < 0)
		{
			Console.WriteLine("not on screen: " + name);
			return;
		}
		Engine.Mouse(p, true);
		Engine.Step();
		const int frames = 10;
		float pixels = dy * Screen.height / (2 * cam.orthographicSize);
		for (int i = 1; dy != 0 && i <= frames; i++)
		{
			Engine.Mouse(new Vector3(p.x, p.y + pixels * i / frames, 0), true);
			Engine.Step();
		}
		Engine.Mouse(new Vector3(p.x, p.y + pixels, 0), false);
		Engine.Step();
	}

	static void Show(string name)
	{
		GameObject go = Engine.objects.FirstOrDefault(g => g.name == name);
		if (go == null)
		{
			Console.WriteLine("nothing named " + name);
			return;
		}
		string text = name + " active=" + go.activeInHierarchy + " position=" + go.transform.position + " scale=" + go.transform.localScale;
		if (go.renderer != null)
			text += " alpha=" + go.renderer.material.color.a.ToString("0.##");
		if (go.GetComponent<TextMesh>() != null)
			text += " text=" + go.GetComponent<TextMesh>().text;
		if (go.GetComponent<SpriteRenderer>() != null)
			text += " sprite=" + go.GetComponent<SpriteRenderer>().sprite?.name;
		if (go.GetComponent<AudioSource>() != null)
			text += " clip=" + go.GetComponent<AudioSource>().clip?.name + " enabled=" + go.GetComponent<AudioSource>().enabled;
		Console.WriteLine(text);
	}
}
