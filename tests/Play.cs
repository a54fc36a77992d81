using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example host's scenes with prefs of the test's own and drives them by its commands.
/// </summary>
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		Console.SetOut(output);
		Scenes.Register();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
	}

	/// <summary>
	/// Writes the prefs file, as a phone that played before would have it, and starts in a scene.
	/// </summary>
	protected void Start(string scene, params string[] prefs)
	{
		File.WriteAllLines(PlayerPrefs.path, prefs);
		Engine.Start(scene);
	}

	protected void Run(params string[] lines)
	{
		foreach (string line in lines)
			Host.Run(line);
	}

	protected static GameObject Obj(string name) { return Engine.objects.FirstOrDefault(g => g.name == name); }

	protected static bool Active(string name) { return Obj(name) != null && Obj(name).activeInHierarchy; }

	/// <summary>
	/// The world position to a thousandth: a child's adds its parent's.
	/// </summary>
	protected static Vector3 Pos(string name)
	{
		Vector3 p = Obj(name).transform.position;
		return new Vector3((float)Math.Round(p.x, 3), (float)Math.Round(p.y, 3), (float)Math.Round(p.z, 3));
	}

	protected static string Text(string name) { return Obj(name).GetComponent<TextMesh>().text; }

	protected string Output { get { return output.ToString(); } }

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(PlayerPrefs.path);
	}
}
