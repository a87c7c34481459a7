// Plays the game as a person does: each Play is one launch of the player, fed commands on its
// standard input, with its own PlayerPrefs file and Resources folder kept across launches, and
// the game server stand-in on a free loopback port that the address setting points at.
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Session : IDisposable
{
	public readonly GameServer Server;
	readonly System.Text.StringBuilder log = new System.Text.StringBuilder();
	readonly string dir;

	public Session(bool withServer = true)
	{
		dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		string res = Path.Combine(dir, "Resources");
		Directory.CreateDirectory(res);
		foreach (string f in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources")))
		{
			File.Copy(f, Path.Combine(res, Path.GetFileName(f)));
		}
		Server = GameServer.Start(0);
		Server.Log = l => { lock (log) { log.AppendLine(l); } };
		File.WriteAllText(Path.Combine(res, "ServerAddress.txt"), "http://127.0.0.1:" + Server.Port);
		if (!withServer)
		{
			Server.Stop();
		}
	}

	/// <summary>
	/// Every request the server answered so far, with its answer.
	/// </summary>
	public string Requests
	{
		get { lock (log) { return log.ToString(); } }
	}

	/// <summary>
	/// One launch of the game; returns what it printed.
	/// </summary>
	public string Play(params string[] commands)
	{
		ProcessStartInfo psi = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Player.dll") + "\"")
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			UseShellExecute = false,
			WorkingDirectory = dir,
		};
		psi.Environment["GAME_PREFS"] = Path.Combine(dir, "PlayerPrefs.json");
		psi.Environment["GAME_RESOURCES"] = Path.Combine(dir, "Resources");
		using (Process p = Process.Start(psi))
		{
			System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
			System.Threading.Tasks.Task<string> output = p.StandardOutput.ReadToEndAsync();
			foreach (string c in commands)
			{
				p.StandardInput.WriteLine(c);
			}
			p.StandardInput.Close();
			if (!p.WaitForExit(120000))
			{
				p.Kill();
				throw new TimeoutException("the player did not end");
			}
			return output.Result + err.Result;
		}
	}

	public void Dispose()
	{
		Server.Stop();
		try
		{
			Directory.Delete(dir, true);
		}
		catch (IOException)
		{
		}
	}
}
