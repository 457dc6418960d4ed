// The start: reads commands from standard input and runs them on the game's scene (see GameScene).
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		int at = Array.IndexOf(args, "--width");
		Application.persistentDataPath = Path.GetFullPath("save");
		GameScene.Build(at >= 0 ? int.Parse(args[at + 1]) : 1280, args.Contains("teste"));
		for (string line; (line = Console.ReadLine()) != null; ) GameScene.Command(line);
	}
}
