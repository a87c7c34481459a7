// The host: does what Unity's player does for the game. It registers the scenes and prefabs,
// loads Login and plays the device's commands read from standard input, one a line.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string res = Environment.GetEnvironmentVariable("GAME_RESOURCES");
		Engine.ResourcesPath = string.IsNullOrEmpty(res) ? Path.Combine(AppContext.BaseDirectory, "Resources") : res;
		Scenes.Register();
		Prefabs.Register();
		Engine.LoadScene("Login");
		Engine.Step();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				if (!Device.Command(line, Console.Out))
				{
					break;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
		return 0;
	}
}
