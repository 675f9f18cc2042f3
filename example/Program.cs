// The start: does the engine's part for the game's opening. It builds the first level's object,
// steps frames, builds each loaded level's objects and ends once the main menu has loaded.
using System;
using UnityEngine;

class Program
{
	static void Main()
	{
		EngineHost.LevelLoaded += level =>
		{
			Console.WriteLine("Level loaded: " + level);
			if (level == "KeysOfNine")
			{
				new GameObject("KeysOfNineTransition").AddComponent<KeysOfNineTransition>();
			}
		};
		new GameObject("FirstScene").AddComponent<LoadFirstScene>();
		while (Application.loadedLevelName != "MainMenu")
		{
			EngineHost.Step();
		}
	}
}
