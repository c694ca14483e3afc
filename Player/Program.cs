/*
 * The start: dotnet run --project Player [SCENE]. Loads the scene (Splash unless named), then reads
 * one command a line from standard input until quit or the end of input, and quits the game.
 */
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] iArgs)
	{
		Host.Start(iArgs.Length > 0 ? iArgs[0] : "Splash");
		string tLine;
		while ((tLine = Console.ReadLine()) != null && Host.Execute(tLine))
		{
		}
		Engine.Quit();
	}
}
