// The example host: the stand-in for Unity's player. It builds the scenes in code, starts in the
// Story scene and reads typed commands until the input ends or the game quits.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Start(Literals.SCENE_STORY);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Host.Run(line);
	}
}
